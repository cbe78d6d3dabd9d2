// Stand-in for the PinkieControls ButtonXP control, an outside library that is not served on NuGet.
// A plain Windows Forms button that takes the properties Form1 sets and clicks as any button does.
using System;
using System.Windows.Forms;

namespace PinkieControls
{
	public class ButtonXP : System.Windows.Forms.Button
	{
		public enum Schemes
		{
			Blue
		}

		private Schemes scheme;
		private bool defaultScheme;
		private string hint = "";

		public Schemes Scheme
		{
			get { return this.scheme; }
			set { this.scheme = value; }
		}

		public bool DefaultScheme
		{
			get { return this.defaultScheme; }
			set { this.defaultScheme = value; }
		}

		public string Hint
		{
			get { return this.hint; }
			set { this.hint = value; }
		}
	}
}
