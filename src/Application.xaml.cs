/*
 * Starts the WPF program: Main builds the Application, sets the main window's XAML as the startup
 * URI and runs the message loop. Each constructed instance is also recorded, by weak reference, in
 * a static list shared across the class.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace WpfApplication1
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class Application : System.Windows.Application
    {
        /// <summary>
        /// Shared by every instance and only touched under a lock on itself, so concurrent
        /// constructors do not corrupt it.
        /// </summary>
        private static List<WeakReference> __ENCList = new List<WeakReference>();

        [DebuggerNonUserCode()]
        public Application() {
            __ENCAddToList(this);
        }

        [DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            lock (__ENCList) {
                // Dead entries are only purged when the list is full. For example, with capacity
                // 4, count 4 and two dead entries, the live ones move to slots 0 and 1, the tail
                // is removed and capacity shrinks to 2 before the Add grows it again.
                if (__ENCList.Count == __ENCList.Capacity) {
                    int num = 0;
                    int num2 = (__ENCList.Count - 1);
                    for (int i = 0; i <= num2; i++) {
                        WeakReference reference = __ENCList[i];
                        if (reference.IsAlive) {
                            if ((i != num))
                                __ENCList[num]=__ENCList[i];

                            num += 1;
                        }
                    }
                    __ENCList.RemoveRange(num, (__ENCList.Count - num));
                    __ENCList.Capacity = __ENCList.Count;
                }
                // A weak reference lets the instance be collected even though it stays in the
                // list.
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }

		internal AssemblyInfo Info {
			[DebuggerHidden()]
			get {
				// A new AssemblyInfo is built on every read.
				return new AssemblyInfo(Assembly.GetExecutingAssembly());
			}
		}

        [DebuggerNonUserCode()]
        public void InitializeComponent() {
            this.StartupUri = (new Uri("MainWindow.xaml", UriKind.Relative));
        }

        /// <summary>
        /// WPF needs its UI thread to be single-threaded apartment.
        /// </summary>
        [STAThreadAttribute()]
        [DebuggerNonUserCode()]
        public static void Main()
		{
			Application app = new Application();
			// Must precede Run so that the startup URI is set when Run opens the first window.
			app.InitializeComponent();
			app.Run();
		}
	}
}
