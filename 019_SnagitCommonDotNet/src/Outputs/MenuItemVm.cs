using System.Windows.Input;

namespace SnagitCommonDotNet.Outputs
{
    /// <summary>
    /// One item of an output's menu: its text and the command it runs with its parameter.
    /// </summary>
    public class MenuItemVm
    {
        public string Text { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
    }
}
