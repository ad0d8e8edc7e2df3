using System.Configuration;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace WpfApplication1.My
{
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class MySettings : ApplicationSettingsBase
	{

		private static MySettings defaultInstance = ((MySettings)(ApplicationSettingsBase.Synchronized(new MySettings())));

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySettings() {
        }

        public static MySettings Default
		{
			get
			{
                return defaultInstance;
			}
		}

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://channel.example/TileNotification_NET/SaveData/channelUri.txt")]
        public string ChannelFileUri {
            get {
                return ((string)(this["ChannelFileUri"]));
            }
        }
	}
}
