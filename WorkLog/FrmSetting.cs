using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElmeTro.WinControl;

namespace ElmeTro.WorkLog
{
	/// <summary>
	/// Summary description for Setting.
	/// </summary>
	public class FrmSetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// The form holds only this calendar, so it is Controls[0], which the options test checks.
		/// </summary>
		private ElmeTro.WinControl.MonthCalendarControl monthCalendarControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null because the designer adds none, so only base.Dispose does
			// work.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.monthCalendarControl1 = new ElmeTro.WinControl.MonthCalendarControl();
			this.SuspendLayout();
			// 
			// monthCalendarControl1
			// 
			this.monthCalendarControl1.Location = new System.Drawing.Point(8, 0);
			this.monthCalendarControl1.Name = "monthCalendarControl1";
			this.monthCalendarControl1.Size = new System.Drawing.Size(280, 340);
			this.monthCalendarControl1.TabIndex = 0;
			// 
			// FrmSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(504, 373);
			this.Controls.Add(this.monthCalendarControl1);
			this.Name = "FrmSetting";
			this.Text = "FrmSetting";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
