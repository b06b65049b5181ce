using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace RecorderUI
{
    /// <summary>
    /// Circular loading animation made of twelve dots.
    /// </summary>
    public partial class Spinner : UserControl
    {
        public Spinner()
        {
            this.InitializeComponent();
        }
    }
}
