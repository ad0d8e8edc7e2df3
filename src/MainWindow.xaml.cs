/*
 * Sends a toast notification over HTTP. When the window loads, a text file at the address in the
 * ChannelFileUri setting is downloaded asynchronously. The callback stores the text as channelUri
 * and enables Button1. Clicking Button1 POSTs an XML toast built from the title and subtitle boxes
 * to that address. The callback is the only code shown that sets channelUri or enables the button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using WpfApplication1.My;

namespace WpfApplication1
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{

		
    #region Fields
		/// <summary>
		/// Empty until a download succeeds; it then holds the downloaded text unchanged and is the
		/// target of every POST.
		/// </summary>
		private string channelUri;
    #endregion
		
		public MainWindow() : base()
		{
            // Hooked before InitializeComponent, so the handler is registered before the window
            // can load.
            this.Loaded +=this.MainWindow_Loaded;
            __ENCAddToList(this);

			this.channelUri = string.Empty;
            this.InitializeComponent();
		}

        private static List<WeakReference> __ENCList = new List<WeakReference>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static void __ENCAddToList(object value) {
            lock (__ENCList) {
                // Same compaction as in Application: live weak references are packed forward and
                // dead ones are dropped only when the list is full.
                if (__ENCList.Count == __ENCList.Capacity) {
                    int num = 0;
                    int num2 = (__ENCList.Count - 1);
                    for (int i = 0; i <= num2; i++) {
                        WeakReference reference = __ENCList[i];
                        if (reference.IsAlive) {
                            if ((i != num))
                                __ENCList[num] = (__ENCList[i]);
                            num += 1;
                        }
                    }
                    __ENCList.RemoveRange(num, (__ENCList.Count - num));
                    __ENCList.Capacity = __ENCList.Count;
                }
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // WebClient raises DownloadStringCompleted through the synchronization context
            // captured here, so the callback runs on the UI thread and can touch Button1.
            WebClient wc = new WebClient();

            wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(this.wc_DownloadStringCompleted);

            // The setting must hold an absolute URI; otherwise the Uri constructor throws here,
            // inside the Loaded handler.
            wc.DownloadStringAsync(new Uri(MySettings.Default.ChannelFileUri, UriKind.Absolute));
        }

        private void Button1_Click(object sender, RoutedEventArgs e)
		{
            // The downloaded text is passed as-is, including any surrounding whitespace. The cast
            // requires an http or https address.
            System.Net.HttpWebRequest httpWebRequest = ((System.Net.HttpWebRequest)(WebRequest.Create((this.channelUri))));

            httpWebRequest.Method = "POST";
            string Title = this.titleTextBox.Text;
            string Subtitle = this.subTitleTextBox.Text;

            // This builds a document of the form wp:Notification, then wp:Toast, then wp:Text1
            // holding the title and wp:Text2 holding the subtitle, all in the WPNotification
            // namespace.
            XDocument payloadDocument = new XDocument(new XDeclaration("1.0", "utf-8", null));
            XElement notificationElement = new XElement(XName.Get("Notification", "WPNotification"));
            // The xmlns:wp declaration makes the serializer write the wp prefix instead of a
            // default namespace.
            notificationElement.Add(new XAttribute(XNamespace.Xmlns + "wp", "WPNotification"));
            XElement toastElement = new XElement(XName.Get("Toast", "WPNotification"));
            XElement textElement = new XElement(XName.Get("Text1", "WPNotification"));
            textElement.Add(Title);
            toastElement.Add(textElement);
            textElement = new XElement(XName.Get("Text2", "WPNotification"));
            textElement.Add(Subtitle);
            toastElement.Add(textElement);
            notificationElement.Add(toastElement);
            payloadDocument.Add(notificationElement);
            // ToString on an XElement omits the XML declaration, so the bytes sent contain only
            // the Notification element.
            XElement xElem = XElement.Parse(payloadDocument.ToString());
            byte[] notificationMessage = Encoding.UTF8.GetBytes(xElem.ToString());
            // The length is in UTF-8 bytes, not characters, and must be set before the request
            // stream is opened.
            httpWebRequest.ContentLength = notificationMessage.Length;
            httpWebRequest.ContentType = "text/xml";

            httpWebRequest.Headers.Add("X-WindowsPhone-Target", "toast");


            httpWebRequest.Headers.Add("X-NotificationClass", "2");

            System.IO.Stream requestStream = httpWebRequest.GetRequestStream();

            requestStream.Write(notificationMessage, 0, notificationMessage.Length);

            requestStream.Close();

            try {
                // GetResponse throws WebException for error status codes. Its response is closed
                // so the connection is released, and the message is shown to the user.
                httpWebRequest.GetResponse().Close();
            } catch (WebException ex) {
                if ((ex.Response != null))
                    ex.Response.Close();
                MessageBox.Show(ex.Message);
            }
        }

        private void wc_DownloadStringCompleted(System.Object resultSender, System.Net.DownloadStringCompletedEventArgs resultArgs)
        {
            // Error is set for any failure, such as an unreachable host or an error status.
            // Button1 is then left unchanged.
            if ((resultArgs.Error != null)) {
                MessageBox.Show("Channelファイルが見つかりません");
            } else {
                this.channelUri = resultArgs.Result;
                this.Button1.IsEnabled = true;
            }
        }
	}
	
}
