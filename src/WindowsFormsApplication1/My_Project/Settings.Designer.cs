using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.VisualBasic;

namespace DataGridViewOperate.My
{
	[CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced)]
	internal sealed class MySettings : ApplicationSettingsBase
	{
		private static MySettings defaultInstance = (MySettings)ApplicationSettingsBase.Synchronized(new MySettings());

		[DebuggerNonUserCode]
		public MySettings()
		{
		}

		public static MySettings Default
		{
			get
			{
				return defaultInstance;
			}
		}
	}
}
