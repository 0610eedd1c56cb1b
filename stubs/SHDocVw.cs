// Stand-in for the Windows shell's SHDocVw interop (Microsoft Internet Controls), compiled only where the build is not on Windows.
// There is no Windows shell here, so ShellWindows lists no windows; it holds only the members that MainWindow.closeDirectory calls.
using System.Collections;

namespace SHDocVw
{
    public class ShellWindows : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return new InternetExplorer[0].GetEnumerator();
        }
    }

    public class InternetExplorer
    {
        public string FullName { get; }
        public string LocationURL { get; }

        public void Quit()
        {
        }
    }
}
