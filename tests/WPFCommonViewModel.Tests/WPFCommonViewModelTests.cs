/*
 * Tests the view-model base and both relay commands: SetProperty raises PropertyChanged only on a
 * real change and returns whether it stored the value, RelayCommand runs its action and asks its
 * predicate, and RelayCommand<T> passes its parameter, reading null as the type's default.
 */
using System.Collections.Generic;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using Xunit;

namespace WPFCommonViewModel.Tests
{
    public class WPFCommonViewModelTests
    {
        private class NameViewModel : ViewModelBase
        {
            private string _name;
            public string Name
            {
                get => _name;
                set => SetProperty(ref _name, value);
            }
            /// <summary>
            /// The name is given because, unlike the Name setter, this call is not inside the
            /// property.
            /// </summary>
            public bool SetName(string value) => SetProperty(ref _name, value, nameof(Name));
        }

        [Fact]
        public void SetProperty_RaisesPropertyChangedOnlyWhenTheValueChanges()
        {
            var vm = new NameViewModel();
            var raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            vm.Name = "a";
            Assert.False(vm.SetName("a"));
            Assert.True(vm.SetName("b"));

            // Two events, from "a" and then "b"; the repeated "a" returned false and raised
            // nothing.
            Assert.Equal(new[] { "Name", "Name" }, raised);
            Assert.Equal("b", vm.Name);
        }

        [Fact]
        public void RelayCommand_ExecutesAndAsksItsPredicate()
        {
            int runs = 0;
            bool allowed = false;
            var command = new RelayCommand(() => runs++, () => allowed);
            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
            // A command built without a predicate reports that it can execute.
            Assert.True(new RelayCommand(() => { }).CanExecute(null));
        }

        [Fact]
        public void RelayCommandOfT_PassesTheParameterAndTurnsNullIntoDefault()
        {
            var seen = new List<int>();
            var command = new RelayCommand<int>(seen.Add, i => i > 0);
            Assert.True(command.CanExecute(3));
            Assert.False(command.CanExecute(null));
            command.Execute(5);
            // Null arrives as default(int), 0, and Execute still runs although CanExecute(null)
            // was false.
            command.Execute(null);
            Assert.Equal(new[] { 5, 0 }, seen);
        }
    }
}
