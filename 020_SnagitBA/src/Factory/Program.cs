using System;
using WixToolset.BootstrapperApplicationApi;

namespace SnagitBA.Factory
{
    /// <summary>
    /// The installer engine starts this executable; Main hands the bootstrapper application to it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ManagedBootstrapperApplication.Run(new SnagitBootstrapperApplication());
        }
    }
}
