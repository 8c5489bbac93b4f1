/*
 * Defines a WPF application class whose Info property builds Visual Basic assembly information
 * from the executing assembly on every read.
 */
namespace bgPlayer
{
    class Application : System.Windows.Application
    {
        internal global::Microsoft.VisualBasic.ApplicationServices.AssemblyInfo Info
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return new Microsoft.VisualBasic.ApplicationServices.AssemblyInfo(System.Reflection.Assembly.GetExecutingAssembly());
            }
        }
    }
}
