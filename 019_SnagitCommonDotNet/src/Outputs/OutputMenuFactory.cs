/*
 * Turns an output's declared menu items into menu item view models, one entry per declared item in
 * the same order. Button items get a command that receives the output view model as its parameter
 * and runs the button callback, the output command, or both, depending on its timing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using SnagitCommonDotNet.Utilities;
using WPFCommonViewModel.Command;
using Clipboard = System.Windows.Clipboard;

namespace SnagitCommonDotNet.Outputs
{
    public class OutputMenuFactory
    {
        private readonly OutputViewModel _outputVm;
        private readonly ICommand _outputCommand;

        public OutputMenuFactory(OutputViewModel outputVm, ICommand outputCommand)
        {
            _outputVm = outputVm;
            _outputCommand = outputCommand;
        }

        public IEnumerable<MenuItemVm> GetOutputMenuViewModels()
        {
            List<MenuItemVm> menuItemVms = new List<MenuItemVm>();

            // With no menu, an empty list is returned rather than null.
            if (_outputVm.Menu == null)
                return menuItemVms;

            foreach (IOutputMenuItem item in _outputVm.Menu)
            {
                switch (item)
                {
                    case ButtonOutputMenuItem button:
                        // The output view model is set as the command parameter, so each callback
                        // below receives it as outputVm when the command runs.
                        MenuItemVm menuItemVm = new MenuItemVm {Text = button.Text, CommandParameter = _outputVm};
                        Action<OutputViewModel> callback = null;

                        // The order of the two calls decides the timing: before output only runs
                        // the button callback, "after starts" and "after ends" run the output
                        // command first, and the callback once it has returned.
                        switch (button.OutputTiming)
                        {
                            case MenuItemOutputTiming.BeforeOutput:
                                callback = _ => button.Callback?.Invoke();   
                                break;
                            case MenuItemOutputTiming.AfterOutputStarts:
                                callback = outputVm =>
                                {
                                    _outputCommand.Execute(outputVm);
                                    button.Callback?.Invoke();
                                };
                                break;
                            case MenuItemOutputTiming.AfterOutputEnds:
                                callback = outputVm =>
                                {
                                    _outputCommand.Execute(outputVm);
                                    button.Callback?.Invoke();
                                };
                                break;
                        }

                        menuItemVm.Command = new RelayCommand<OutputViewModel>(callback);
                        menuItemVms.Add(menuItemVm);
                        break;
                    default:
                        // Items that are not buttons still take a slot, as null, so the positions
                        // of the entries match the declared menu.
                        menuItemVms.Add(null);
                        break;
                }
            }

            return menuItemVms;
        }
    }
}
