/*
 * Shows an about dialog whose label and rich text box are filled in when the form loads. The
 * constructor builds the fixed layout, and the Load handler then calls SetContent. SetContent
 * overwrites the designer's label text and replaces the whole text box content with a change log
 * built as one string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElmeTro.WorkLog
{
	/// <summary>
	/// Summary description for FrmAbout.
	/// </summary>
	public class FrmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RichTextBox RCH_Text;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, when disposing is
			// true; the base call runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.RCH_Text = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "WorkLog 1.08";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "ElmeTro";
			// 
			// RCH_Text
			// 
			this.RCH_Text.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.RCH_Text.Location = new System.Drawing.Point(0, 82);
			this.RCH_Text.Margin = new System.Windows.Forms.Padding(10);
			this.RCH_Text.Name = "RCH_Text";
			this.RCH_Text.Size = new System.Drawing.Size(466, 338);
			this.RCH_Text.TabIndex = 1;
			this.RCH_Text.Text = "";
			// 
			// FrmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(466, 420);
			this.Controls.Add(this.RCH_Text);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Name = "FrmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "关于...";
			this.Load += new System.EventHandler(this.FrmAbout_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public FrmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Assigns the text box's Text instead of appending to it, so the box ends up holding only
		/// this log.
		/// </summary>
		private void SetContent()
		{
			// Replaces the version text set in InitializeComponent, so the user sees this value
			// and not the designer's.
			this.label1.Text="WorkLog 1.10";
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			// Each release block starts with a rule of 50 '=' characters and a newline, and lines
			// are separated with "\n", which the RichTextBox shows as line breaks.
			sb.Append('=',50);
			sb.Append("\n");
			sb.Append("WorkLog 1.10 2006-06-08:");
			
			sb.Append("\n");
			sb.Append("1、支持Rtf格式,并设置字体及插入图片");

			sb.Append("\n");
			sb.Append("2、整点提醒功能");
	
			sb.Append("\n");
			sb.Append('=',50);
			sb.Append("\n");
			sb.Append("WorkLog 1.09:2006-06-06");
			
			sb.Append("\n");
			sb.Append("1、修改任务提醒功能");
			sb.Append("\n");
			sb.Append('=',50);
			sb.Append("\n");
			sb.Append("WorkLog 1.08:");
			
			sb.Append("\n");
			sb.Append("1、增加图片插入功能,Word格式排版功能");
			
			sb.Append("\n");
			sb.Append("2、增加树型显示图标");
			sb.Append("\n");
			sb.Append('=',50);
			sb.Append("\n");
			sb.Append("WorkLog 1.07:");
			
			sb.Append("\n");
			sb.Append("1、重新修订任务绑定相关方法");
			sb.Append("\n");
			
			sb.Append("2、增加树型任务");

			sb.Append("\n");
			sb.Append("3、增加任务导出导入功能");
			
			sb.Append("\n");
			sb.Append("2、增加查询功能");
			sb.Append("\n");
			sb.Append('=',50);

			sb.Append("\n");
			sb.Append("WorkLog 1.06:");
			sb.Append("\n");
			sb.Append("1、增加子任务[资源]字段");

			sb.Append("\n");
			sb.Append("2、修改任务列表排列顺序");
			
			sb.Append("\n");
			// Setting Text discards any earlier content, including the empty text set by the
			// designer.
			RCH_Text.Text=sb.ToString();
		}

		private void FrmAbout_Load(object sender, System.EventArgs e)
		{

			SetContent();
		}

	}
}
