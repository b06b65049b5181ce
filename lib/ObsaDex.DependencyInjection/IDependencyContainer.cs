/*
 * What the parts register in and resolve from the process-wide container.
 */
using System;

namespace ObsaDex.DependencyInjection
{
  public interface IDependencyContainer
  {
    /// <summary>
    /// Each Resolve of TFrom builds a new TTo.
    /// </summary>
    void RegisterType<TFrom, TTo>() where TTo : TFrom;

    /// <summary>
    /// The first Resolve of T builds it; later ones return that instance.
    /// </summary>
    void RegisterSingleton<T>();

    void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

    /// <summary>
    /// Type form; an open generic pair (ISerializer&lt;&gt;, SerializerWrapper&lt;&gt;) gives one
    /// instance per closed type.
    /// </summary>
    void RegisterSingleton(Type from, Type to);

    /// <summary>
    /// TFrom resolves to whatever TTo's own registration gives, so both share a singleton.
    /// </summary>
    void RegisterMapping<TFrom, TTo>() where TTo : TFrom;

    void RegisterInstance<T>(T instance);

    /// <summary>
    /// Returns null for a type that nothing registered.
    /// </summary>
    T Resolve<T>();

    object Resolve(Type type);
  }
}
