/*
 * A small reflection container behind IDependencyContainer. Registering a type again replaces the
 * earlier registration. Constructors: the public one with the most parameters that can all be
 * resolved (or have defaults); else the widest public one, unresolved parameters getting null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObsaDex.DependencyInjection.DryIoc
{
  public class DryIocContainerAdapter : IDependencyContainer
  {
    /// <summary>
    /// A MappedTo entry forwards to another type's registration; otherwise Implementation is built,
    /// only once when IsSingleton. HasInstance marks that it was built, so a null singleton still
    /// counts as built.
    /// </summary>
    private sealed class Registration
    {
      public Type Implementation;
      public Type MappedTo;
      public bool IsSingleton;
      public bool HasInstance;
      public object Instance;
    }

    /// <summary>
    /// Keyed by the registered (from) type. Find adds closed generic entries here too. Every access
    /// locks this dictionary.
    /// </summary>
    private readonly Dictionary<Type, Registration> _registrations = new Dictionary<Type, Registration>();

    public void RegisterType<TFrom, TTo>() where TTo : TFrom
    {
      Add(typeof(TFrom), new Registration { Implementation = typeof(TTo) });
    }

    public void RegisterSingleton<T>()
    {
      RegisterSingleton(typeof(T), typeof(T));
    }

    public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom
    {
      RegisterSingleton(typeof(TFrom), typeof(TTo));
    }

    public void RegisterSingleton(Type from, Type to)
    {
      Add(from, new Registration { Implementation = to, IsSingleton = true });
    }

    public void RegisterMapping<TFrom, TTo>() where TTo : TFrom
    {
      Add(typeof(TFrom), new Registration { MappedTo = typeof(TTo) });
    }

    public void RegisterInstance<T>(T instance)
    {
      // An instance entry has no Implementation, so HasInstance must be true to keep Resolve from
      // reaching Create.
      Add(typeof(T), new Registration { IsSingleton = true, HasInstance = true, Instance = instance });
    }

    public T Resolve<T>()
    {
      // An unregistered type gives null, so the boxed default(T) is returned instead: 0 for int,
      // null for a reference type.
      return (T)(Resolve(typeof(T)) ?? default(T));
    }

    public object Resolve(Type type)
    {
      var registration = Find(type);
      if (registration == null)
        return null;
      if (registration.MappedTo != null)
        return Resolve(registration.MappedTo);
      if (!registration.IsSingleton)
        return Create(registration.Implementation);
      // Locking only this registration lets two threads resolving the same singleton build it once
      // without blocking other types.
      lock (registration)
      {
        if (!registration.HasInstance)
        {
          registration.Instance = Create(registration.Implementation);
          registration.HasInstance = true;
        }
        return registration.Instance;
      }
    }

    private void Add(Type type, Registration registration)
    {
      lock (_registrations)
        _registrations[type] = registration;
    }

    /// <summary>
    /// The type's own registration, or one closed from its open generic definition; a closed
    /// singleton is kept so that each closed type has its one instance.
    /// </summary>
    private Registration Find(Type type)
    {
      lock (_registrations)
      {
        if (_registrations.TryGetValue(type, out var registration))
          return registration;
        // Example: with ISerializer<> registered to SerializerWrapper<>, resolving
        // ISerializer<int> finds the open entry and builds SerializerWrapper<int>. A non-generic
        // type with no entry returns null.
        if (!type.IsGenericType || !_registrations.TryGetValue(type.GetGenericTypeDefinition(), out var open))
          return null;
        var closed = new Registration
        {
          Implementation = open.Implementation.MakeGenericType(type.GetGenericArguments()),
          IsSingleton = open.IsSingleton
        };
        // Caching the closed entry gives each closed type its own singleton instance on later
        // calls.
        _registrations[type] = closed;
        return closed;
      }
    }

    private bool CanResolve(ParameterInfo parameter)
    {
      // Used only to pick a constructor. A registered parameter type counts here even if resolving
      // it later gives null.
      return parameter.HasDefaultValue || Find(parameter.ParameterType) != null;
    }

    private object Create(Type implementation)
    {
      var constructors = implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length).ToList();
      if (constructors.Count == 0)
        throw new InvalidOperationException(implementation.FullName + " has no public constructor.");
      // Example: with constructors (IA, IB) and (IA), IB unregistered and without a default, (IA)
      // is chosen. If no constructor qualifies, the widest one is used anyway.
      var constructor = constructors.FirstOrDefault(c => c.GetParameters().All(CanResolve)) ?? constructors[0];
      var arguments = constructor.GetParameters()
        .Select(p => Resolve(p.ParameterType) ?? (p.HasDefaultValue ? p.DefaultValue : null))
        .ToArray();
      return constructor.Invoke(arguments);
    }
  }
}
