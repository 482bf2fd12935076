/*
 * Lists every stored task in a styled DataGrid. On load it asks the data layer, through ITask, for
 * a DataSet and keeps it in Ds. It then registers a table style named "Tasks" and binds the
 * "Tasks" table to the grid. The style decides which columns appear and in what order, and it is
 * added before the grid gets its data source. A print-page handler paints the grid onto a page's
 * Graphics.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.DAL;
using System.Data;

namespace ElmeTro.WorkLog
{
	/// <summary>
	/// Summary description for FrmAllTask.
	/// </summary>
	public class FrmAllTask : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dgAllTasks;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the DataSet from loading so other handlers can reach the same rows the grid shows;
		/// it stays null if loading returned nothing.
		/// </summary>
		private System.Data.DataSet Ds;

		public FrmAllTask()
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
			this.dgAllTasks = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgAllTasks)).BeginInit();
			this.SuspendLayout();
			// 
			// dgAllTasks
			// 
			this.dgAllTasks.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
			this.dgAllTasks.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dgAllTasks.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgAllTasks.BackgroundColor = System.Drawing.Color.LightGray;
			this.dgAllTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgAllTasks.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dgAllTasks.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dgAllTasks.CaptionText = "所有工作日志";
			this.dgAllTasks.DataMember = "";
			this.dgAllTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgAllTasks.FlatMode = true;
			this.dgAllTasks.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgAllTasks.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgAllTasks.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dgAllTasks.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgAllTasks.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgAllTasks.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dgAllTasks.LinkColor = System.Drawing.Color.Teal;
			this.dgAllTasks.Location = new System.Drawing.Point(0, 0);
			this.dgAllTasks.Name = "dgAllTasks";
			this.dgAllTasks.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dgAllTasks.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgAllTasks.PreferredRowHeight = 40;
			this.dgAllTasks.RowHeaderWidth = 10;
			this.dgAllTasks.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dgAllTasks.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dgAllTasks.Size = new System.Drawing.Size(792, 573);
			this.dgAllTasks.TabIndex = 0;
			// 
			// FrmAllTask
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.dgAllTasks);
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "FrmAllTask";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "所有工作日志";
			this.Load += new System.EventHandler(this.FrmAllTask_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgAllTasks)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmAllTask_Load(object sender, System.EventArgs e)
		{

			ITask myTask=new Task();
			Ds=myTask.GetTasks();
			// A null DataSet leaves the grid unbound and empty, with no message to the user.
			if(Ds!=null)
			{
				DataTable dt=Ds.Tables["Tasks"];	
				// The style's MappingName has to match the bound table's name, "Tasks", or the
				// grid ignores it and shows every column with default headers.
				SetStyle(dgAllTasks,"Tasks");
				dgAllTasks.DataSource=dt;
			}
		}

		/// <summary>
		/// Builds one table style with five text columns for the given table name. Once column
		/// styles are added, table columns without a style are not displayed.
		/// </summary>
		private void SetStyle(DataGrid _dg, string _MappingName )
		{
			//DataGridTableStyle
			DataGridTableStyle myDGTableStyle=new DataGridTableStyle();
			myDGTableStyle.MappingName=_MappingName;
		
			DataGridColumnStyle cs_TaskNO=new DataGridTextBoxColumn();
			cs_TaskNO.MappingName="TaskNO";
			cs_TaskNO.HeaderText="序号";
			cs_TaskNO.Width=50;

			DataGridColumnStyle cs_TaskCaption=new DataGridTextBoxColumn();
			cs_TaskCaption.MappingName="TaskCaption";
			cs_TaskCaption.HeaderText="任务标题";
			cs_TaskCaption.Width=200;
				
			DataGridColumnStyle cs_TaskDate=new DataGridTextBoxColumn();
			cs_TaskDate.MappingName="TaskDate";
			cs_TaskDate.HeaderText="任务日期";
			cs_TaskDate.Width=100;

			DataGridColumnStyle cs_TaskContent=new DataGridTextBoxColumn();
			cs_TaskContent.MappingName="TaskContent";
			cs_TaskContent.HeaderText="任务";
			cs_TaskContent.Width=600;

			DataGridColumnStyle cs_TaskPercent=new DataGridTextBoxColumn();
			cs_TaskPercent.MappingName="TaskPercent";
			cs_TaskPercent.HeaderText="完成(%)";
			cs_TaskPercent.Width=50;

					
			// The grid shows columns in the order they are added here, not the order they were
			// built: number, date, caption, percent, content. Their widths total 50+100+200+50+600
			// = 1000 pixels, which is wider than the 792-pixel form, so the grid scrolls
			// horizontally.
			myDGTableStyle.GridColumnStyles.Add(cs_TaskNO);
			myDGTableStyle.GridColumnStyles.Add(cs_TaskDate);
			myDGTableStyle.GridColumnStyles.Add(cs_TaskCaption);
			myDGTableStyle.GridColumnStyles.Add(cs_TaskPercent);
			myDGTableStyle.GridColumnStyles.Add(cs_TaskContent);	
			
			_dg.TableStyles.Add(myDGTableStyle);

		}

		/// <summary>
		/// Raises the grid's Paint with the page's Graphics and a clip rectangle the size of this
		/// form, so only the part of the grid inside that area is drawn.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Windows.Forms.PaintEventArgs pe =new PaintEventArgs(e.Graphics,new Rectangle(new Point(0,0),this.Size));
			this.InvokePaint(dgAllTasks,pe);
		}



		private void button1_Click(object sender, System.EventArgs e)
		{
		
			int count=dgAllTasks.CurrentRowIndex;
		
			int r=dgAllTasks.CurrentCell.RowNumber;
			count=dgAllTasks.VisibleRowCount;
			count=dgAllTasks.VisibleColumnCount;
 
			DataRow row=Ds.Tables["Tasks"].Rows[count];
		}





		
	}
}
