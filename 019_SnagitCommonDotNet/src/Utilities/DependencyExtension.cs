/*
 * A XAML markup extension that, whenever it is evaluated, resolves its Type from the process-wide
 * dependency container and hands that object to the target property. Whether each use gets a new
 * or a shared object depends on how that type was registered.
 */
using System;
using System.Windows.Markup;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// A dependency extension that will resolve a type from the dependency container.
   /// </summary>
   /// <example>
   /// Can be used in xaml such as 
   /// DataContext="{util:Dependency {x:Type viewmodels:EditToolViewModel}}"
   /// </example>
   [MarkupExtensionReturnType(typeof(object))]
   public class DependencyExtension : MarkupExtension
   {
      /// <summary>
      /// XAML needs a parameterless constructor when Type is set as a named property rather than
      /// passed positionally.
      /// </summary>
      public DependencyExtension() { }

      /// <summary>
      /// Initializes a new instance with the type to resolve.
      /// </summary>
      /// <param name="type">The type of the object to be resolved.</param>
      public DependencyExtension(Type type)
      {
         // The ConstructorArgument attribute on Type links this parameter to the property, so XAML
         // writers can emit the positional form.
         Type = type;
      }

      /// <summary>
      /// Gets or sets the type of the object to resolve.
      /// </summary>
      /// <value>
      /// The type of the object to be resolved.
      /// </value>
      [ConstructorArgument("type")]
      public Type Type { get; set; }

      /// <summary>
      /// Provides the value from the dependency container resolving the instance of the type.
      /// </summary>
      /// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
      /// <returns>the object instance resolved from the dependency container</returns>
      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         // With no Type set, the target property simply receives null.
         if (Type == null)
            return null;

         // The null-conditional operator means that if no container has been created yet, the
         // result is null instead of an exception.
         return ObsaDex.DependencyInjection.Dependency.DependencyContainer?.Resolve(Type);

      }
   }
}
