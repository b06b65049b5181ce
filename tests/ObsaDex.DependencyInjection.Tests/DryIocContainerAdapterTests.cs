/*
 * Checks the DryIoc adapter through the container's registration and Resolve calls. It covers a
 * singleton reached through several interface mappings, transient types built through a
 * constructor, and open generic singletons closed per type argument. It also checks that a later
 * instance registration wins over an earlier type registration, and that types never registered
 * resolve to null rather than throwing.
 */
using ObsaDex.DependencyInjection;
using ObsaDex.DependencyInjection.DryIoc;
using Xunit;

namespace ObsaDex.DependencyInjection.Tests
{
    public interface IStore { }
    public interface IStoreInterop { }
    public class Store : IStore, IStoreInterop { }
    public interface ISerializer<T> { }
    public class SerializerWrapper<T> : ISerializer<T> { }
    public interface IClock { }
    public class Clock : IClock { }
    public interface IMissing { }

    /// <summary>
    /// Its three constructors make the adapter's constructor choice visible: the three-argument one
    /// needs IMissing, which no test registers, and it sets no properties.
    /// </summary>
    public class Consumer
    {
        public IStore Store { get; }
        public IClock Clock { get; }
        public Consumer() { }
        public Consumer(IStore store, IClock clock) { Store = store; Clock = clock; }
        public Consumer(IStore store, IMissing missing, IClock clock) { }
    }

    public class DryIocContainerAdapterTests
    {
        [Fact]
        public void SingletonWithMappings_SharesOneInstanceAcrossItsInterfaces()
        {
            // Only this test goes through the static Dependency.DependencyContainer, and the
            // static still holds this adapter after the test ends.
            Dependency.DependencyContainer = new DryIocContainerAdapter();
            var container = Dependency.DependencyContainer;
            container.RegisterSingleton<Store>();
            container.RegisterMapping<IStore, Store>();
            container.RegisterMapping<IStoreInterop, Store>();

            var store = container.Resolve<IStore>();
            Assert.IsType<Store>(store);
            Assert.Same(store, container.Resolve<IStoreInterop>());
            // The non-generic Resolve on the concrete type reaches the same singleton as both
            // interface mappings.
            Assert.Same(store, container.Resolve(typeof(Store)));
        }

        [Fact]
        public void RegisterType_BuildsNewInstancesThroughTheWidestResolvableConstructor()
        {
            var container = new DryIocContainerAdapter();
            container.RegisterType<IClock, Clock>();
            container.RegisterSingleton<IStore, Store>();
            container.RegisterType<Consumer, Consumer>();

            var first = container.Resolve<Consumer>();
            var second = container.Resolve<Consumer>();
            Assert.NotSame(first, second);
            // This also proves the two-argument constructor ran: the three-argument one leaves
            // Clock null, two nulls are the same reference, and NotSame would then fail.
            Assert.NotSame(first.Clock, second.Clock);
            Assert.Same(first.Store, second.Store);
        }

        [Fact]
        public void OpenGenericSingleton_GivesOneInstancePerClosedType()
        {
            var container = new DryIocContainerAdapter();
            container.RegisterSingleton(typeof(ISerializer<>), typeof(SerializerWrapper<>));

            var ints = container.Resolve<ISerializer<int>>();
            Assert.IsType<SerializerWrapper<int>>(ints);
            // There is one instance per closed type: a second request for int gives the first
            // instance back, while string gets its own SerializerWrapper<string>.
            Assert.Same(ints, container.Resolve<ISerializer<int>>());
            Assert.IsType<SerializerWrapper<string>>(container.Resolve<ISerializer<string>>());
        }

        [Fact]
        public void RegisterInstance_ReplacesAnEarlierRegistrationAndUnregisteredIsNull()
        {
            var container = new DryIocContainerAdapter();
            container.RegisterType<IStore, Store>();
            var given = new Store();
            container.RegisterInstance<IStore>(given);

            Assert.Same(given, container.Resolve<IStore>());
            Assert.Null(container.Resolve<IMissing>());
            // Clock is a concrete class but was never registered in this container, so it is not
            // built on demand and resolves to null.
            Assert.Null(container.Resolve<Clock>());
        }
    }
}
