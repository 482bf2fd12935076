/*
 * Runs a single-window work log: tasks for a calendar day appear in a list view and a
 * year/month/day tree, are edited in the right-hand panel, and are stored through the ITask and
 * ITaskSub data layers with rich-text content and timed detail rows. Load calls InitForm, which
 * bolds calendar days, builds the tree, fills the list and binds the day's first task; tree, list
 * and calendar clicks lead back to BindTaskInfo or InitForm. Saving validates with IsInvalid,
 * writes through SaveTask and btn_Save_Click, then reloads. A 250 ms timer refreshes the shared
 * m_Now, chimes hours and raises reminders from TaskAlarmList; closing only hides the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Media;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using ElmeTro.WorkLog.BLL;
using ElmeTro.WorkLog.Modal;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WinControl;

namespace ElmeTro.WorkLog
{
	public class FrmWorkLogMain : System.Windows.Forms.Form
	{
        #region Designer
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuItem miFile;
        private System.Windows.Forms.TreeView trTask;
        private System.Windows.Forms.ListView ltvTask;
        private System.Windows.Forms.MenuItem miFileNew;
        private System.Windows.Forms.MenuItem miFileOpen;
        private System.Windows.Forms.MenuItem miFileSave;
        private System.Windows.Forms.MenuItem miFileBreak;
        private System.Windows.Forms.MenuItem miFileExit;
        private System.Windows.Forms.MenuItem miTool;
        private System.Windows.Forms.MenuItem miToolOption;
        private System.Windows.Forms.MenuItem miEdit;
        private System.Windows.Forms.MenuItem miEditCut;
        private System.Windows.Forms.MenuItem miEditCopy;
        private System.Windows.Forms.MenuItem miEditPaste;
        private System.Windows.Forms.MenuItem miEditBreak;
        private System.Windows.Forms.MenuItem miEditAll;
        private System.Windows.Forms.MenuItem miHelp;
        private System.Windows.Forms.MenuItem miHelpAbout;
        private System.Windows.Forms.ImageList MenuImageList;
        private System.Windows.Forms.ToolBar LogToolBar;
        private System.Windows.Forms.ToolBarButton toolBarNew;
        private System.Windows.Forms.ToolBarButton toolBarOpen;
        private System.Windows.Forms.ToolBarButton toolBarSave;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.Label lblTaskType;
        private System.Windows.Forms.TextBox txtCaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtCompleteDate;
        private System.Windows.Forms.Label lblReckonDate;
        private System.Windows.Forms.DateTimePicker dtpReckonDate;
        private System.Windows.Forms.Label lblRes;
        private System.Windows.Forms.TrackBar trbTaskPercent;
        private System.Windows.Forms.TextBox txtRes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbltaskNO;
        private System.Windows.Forms.ComboBox cmbTaskType;
        private System.Windows.Forms.RichTextBox rchContent;
        private System.Windows.Forms.ToolBarButton toolBarAllTask;
        private System.Windows.Forms.ColumnHeader TaskNO;
        private System.Windows.Forms.ColumnHeader TaskName;
        private System.Windows.Forms.ColumnHeader TaskPercent;
        private System.Windows.Forms.ColumnHeader TaskType;
        private System.Windows.Forms.ColumnHeader TaskCompleteDate;
        private System.Windows.Forms.ColumnHeader IsAlarm;
        private System.Windows.Forms.ColumnHeader IsDay;
        private System.Windows.Forms.ColumnHeader IsWeek;
        private System.Windows.Forms.ColumnHeader IsMonth;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenu TaskMenu;
        private System.Windows.Forms.MenuItem TaskMenuNew;
        private System.Windows.Forms.MenuItem TaskMenuCoalition;
        private System.Windows.Forms.MenuItem TaskMenuDelete;
        private System.Windows.Forms.MenuItem TaskMenuMove;
        private System.Windows.Forms.MenuItem TaskMenuComplete;
        private System.Windows.Forms.MenuItem TaskMenuRefresh;
        private System.Windows.Forms.ToolBarButton toolBarCopy;
        private System.Windows.Forms.ToolBarButton toolBarCut;
        private System.Windows.Forms.ToolBarButton toolBarPaste;
        private System.Windows.Forms.ContextMenu EditMenu;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem EditMenuCopy;
        private System.Windows.Forms.MenuItem EditMenuCut;
        private System.Windows.Forms.MenuItem EditMenuPaste;
        private System.Windows.Forms.MenuItem EditmenuAll;
        private System.Windows.Forms.MenuItem EditMenuUndo;
        private System.Windows.Forms.MenuItem EditMenuRedo;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem miEditUndo;
        private System.Windows.Forms.MenuItem miEditRedo;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.Label lblCompleteDate;
        private System.Windows.Forms.NotifyIcon notifyTask;
        private System.Windows.Forms.ContextMenu AppMenu;
        private System.Windows.Forms.MenuItem AppMenuExit;
        /// <summary>
        /// Created with SynchronizingObject set to the form, so Elapsed runs on the UI thread and
        /// may touch controls and show message boxes directly.
        /// </summary>
        private System.Timers.Timer TaskTimer;
        private System.Windows.Forms.Panel panelTask;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkMonth;
        private System.Windows.Forms.CheckBox chkWeek;
        private System.Windows.Forms.CheckBox chkDay;
        private System.Windows.Forms.CheckBox chkAlarm;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.StatusBarPanel statusBarPanel3;
        private System.Windows.Forms.TabControl tab_Task;
        private System.Windows.Forms.TabPage tp_List;
        private System.Windows.Forms.TabPage tp_Tree;
        private System.Windows.Forms.TabControl tab_taskSub;
        private System.Windows.Forms.TabPage tp_SubDataGrid;
        private System.Windows.Forms.TabPage tp_Content;
        private System.Windows.Forms.DataGrid dg_TaskSub;
        private System.Windows.Forms.DataGridTableStyle dgts_Tasksub;
        private System.Windows.Forms.DataGridTextBoxColumn dgtc_TaskSubCaption;
        private System.Windows.Forms.DataGridTextBoxColumn dgtc_TaskSubDate;
        private System.Windows.Forms.DataGridTextBoxColumn dgtc_TaskSpanTime;
        private System.Windows.Forms.DataGridTextBoxColumn dgtc_TaskSubContent;
        private System.Windows.Forms.ImageList imgTask;
        /// <summary>
        /// The calendar's SelectionStart is the working day: new tasks take it as TaskDate, GetIco
        /// measures overdue against it, and Open reloads from it.
        /// </summary>
        private MonthCalendarControl monthcal;
        /// <summary>
        /// Holds the completion percent as text; its TextChanged handler keeps the track bar in
        /// step with it.
        /// </summary>
        private ElmeTro.WinControl.NumberTextBox txtTaskPercent;
        private System.Windows.Forms.DataGridTextBoxColumn dgtc_TaskSubRes;
        private System.Windows.Forms.TabPage tp_Query;
        private System.Windows.Forms.MenuItem mi_Export;
        private System.Windows.Forms.MenuItem mi_Import;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.ToolBarButton toolBarExport;
        private System.Windows.Forms.ToolBarButton toolBarImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btn_Image;
        private System.Windows.Forms.Panel pnl_Option;
        /// <summary>
        /// Not built by the designer; InitMedia creates and loads it, and SoundPlay checks
        /// IsLoadCompleted before each play.
        /// </summary>
        private System.Media.SoundPlayer soundPlayer;
        private System.Windows.Forms.FontDialog font_Dialog;
        private System.Windows.Forms.Button btn_Font;
        private System.Windows.Forms.Button btn_AlignLeft;
        private System.Windows.Forms.Button btn_Underline;
        private System.Windows.Forms.Button btn_Bold;
        private System.Windows.Forms.Button btn_Normal;
        private System.Windows.Forms.Button btn_Italics;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button btn_insertunorderedlist;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button btn_Color;
        private System.Windows.Forms.Button btn_Indent;
        private System.Windows.Forms.Button btn_AlignCenter;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button btn_insertorderedlist;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button btn_AlignRight;
        private System.Windows.Forms.Button btn_outdent;
        private System.Windows.Forms.GroupBox gb_Option;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Save;
        private ColorDialog color_Dialog;

        /// <summary>
        /// Releases the designer-owned components container, which holds the menus, image lists and
        /// tray icon, before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Beyond layout, this sets wiring the rest of the form depends on: toolbar button Tags "0"
        /// to "8" select the branch in LogToolBar_ButtonClick, txtTaskPercent and txtCompleteDate
        /// share one TextChanged handler, the list view activates items on two clicks, and Closing
        /// is routed to a handler that cancels and hides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWorkLogMain));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miFileNew = new System.Windows.Forms.MenuItem();
            this.miFileOpen = new System.Windows.Forms.MenuItem();
            this.miFileSave = new System.Windows.Forms.MenuItem();
            this.miFileBreak = new System.Windows.Forms.MenuItem();
            this.mi_Export = new System.Windows.Forms.MenuItem();
            this.mi_Import = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.miFileExit = new System.Windows.Forms.MenuItem();
            this.miEdit = new System.Windows.Forms.MenuItem();
            this.miEditUndo = new System.Windows.Forms.MenuItem();
            this.miEditRedo = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miEditCopy = new System.Windows.Forms.MenuItem();
            this.miEditCut = new System.Windows.Forms.MenuItem();
            this.miEditPaste = new System.Windows.Forms.MenuItem();
            this.miEditBreak = new System.Windows.Forms.MenuItem();
            this.miEditAll = new System.Windows.Forms.MenuItem();
            this.miTool = new System.Windows.Forms.MenuItem();
            this.miToolOption = new System.Windows.Forms.MenuItem();
            this.miHelp = new System.Windows.Forms.MenuItem();
            this.miHelpAbout = new System.Windows.Forms.MenuItem();
            this.MenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.LogToolBar = new System.Windows.Forms.ToolBar();
            this.toolBarNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarOpen = new System.Windows.Forms.ToolBarButton();
            this.toolBarSave = new System.Windows.Forms.ToolBarButton();
            this.toolBarAllTask = new System.Windows.Forms.ToolBarButton();
            this.toolBarCopy = new System.Windows.Forms.ToolBarButton();
            this.toolBarCut = new System.Windows.Forms.ToolBarButton();
            this.toolBarPaste = new System.Windows.Forms.ToolBarButton();
            this.toolBarExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarImport = new System.Windows.Forms.ToolBarButton();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelTask = new System.Windows.Forms.Panel();
            this.tab_Task = new System.Windows.Forms.TabControl();
            this.tp_List = new System.Windows.Forms.TabPage();
            this.ltvTask = new System.Windows.Forms.ListView();
            this.TaskNO = new System.Windows.Forms.ColumnHeader();
            this.TaskName = new System.Windows.Forms.ColumnHeader();
            this.TaskPercent = new System.Windows.Forms.ColumnHeader();
            this.TaskType = new System.Windows.Forms.ColumnHeader();
            this.TaskCompleteDate = new System.Windows.Forms.ColumnHeader();
            this.IsAlarm = new System.Windows.Forms.ColumnHeader();
            this.IsDay = new System.Windows.Forms.ColumnHeader();
            this.IsWeek = new System.Windows.Forms.ColumnHeader();
            this.IsMonth = new System.Windows.Forms.ColumnHeader();
            this.TaskMenu = new System.Windows.Forms.ContextMenu();
            this.TaskMenuNew = new System.Windows.Forms.MenuItem();
            this.TaskMenuComplete = new System.Windows.Forms.MenuItem();
            this.TaskMenuMove = new System.Windows.Forms.MenuItem();
            this.TaskMenuCoalition = new System.Windows.Forms.MenuItem();
            this.TaskMenuRefresh = new System.Windows.Forms.MenuItem();
            this.TaskMenuDelete = new System.Windows.Forms.MenuItem();
            this.imgTask = new System.Windows.Forms.ImageList(this.components);
            this.tp_Tree = new System.Windows.Forms.TabPage();
            this.trTask = new System.Windows.Forms.TreeView();
            this.tp_Query = new System.Windows.Forms.TabPage();
            this.monthcal = new ElmeTro.WinControl.MonthCalendarControl();
            this.panelMain = new System.Windows.Forms.Panel();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.EditMenu = new System.Windows.Forms.ContextMenu();
            this.EditMenuUndo = new System.Windows.Forms.MenuItem();
            this.EditMenuRedo = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.EditMenuCopy = new System.Windows.Forms.MenuItem();
            this.EditMenuCut = new System.Windows.Forms.MenuItem();
            this.EditMenuPaste = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.EditmenuAll = new System.Windows.Forms.MenuItem();
            this.tab_taskSub = new System.Windows.Forms.TabControl();
            this.tp_Content = new System.Windows.Forms.TabPage();
            this.rchContent = new System.Windows.Forms.RichTextBox();
            this.pnl_Option = new System.Windows.Forms.Panel();
            this.button12 = new System.Windows.Forms.Button();
            this.btn_insertunorderedlist = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.btn_Color = new System.Windows.Forms.Button();
            this.btn_Indent = new System.Windows.Forms.Button();
            this.btn_AlignCenter = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.btn_insertorderedlist = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.btn_AlignRight = new System.Windows.Forms.Button();
            this.btn_outdent = new System.Windows.Forms.Button();
            this.btn_AlignLeft = new System.Windows.Forms.Button();
            this.btn_Underline = new System.Windows.Forms.Button();
            this.btn_Bold = new System.Windows.Forms.Button();
            this.btn_Normal = new System.Windows.Forms.Button();
            this.btn_Italics = new System.Windows.Forms.Button();
            this.btn_Font = new System.Windows.Forms.Button();
            this.btn_Image = new System.Windows.Forms.Button();
            this.tp_SubDataGrid = new System.Windows.Forms.TabPage();
            this.dg_TaskSub = new System.Windows.Forms.DataGrid();
            this.dgts_Tasksub = new System.Windows.Forms.DataGridTableStyle();
            this.dgtc_TaskSubCaption = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtc_TaskSubContent = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtc_TaskSubRes = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtc_TaskSpanTime = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtc_TaskSubDate = new System.Windows.Forms.DataGridTextBoxColumn();
            this.gb_Option = new System.Windows.Forms.GroupBox();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMonth = new System.Windows.Forms.CheckBox();
            this.chkWeek = new System.Windows.Forms.CheckBox();
            this.chkAlarm = new System.Windows.Forms.CheckBox();
            this.chkDay = new System.Windows.Forms.CheckBox();
            this.dtpReckonDate = new System.Windows.Forms.DateTimePicker();
            this.txtTaskPercent = new ElmeTro.WinControl.NumberTextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCompleteDate = new System.Windows.Forms.TextBox();
            this.lblCompleteDate = new System.Windows.Forms.Label();
            this.lblReckonDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTaskType = new System.Windows.Forms.ComboBox();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.txtRes = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trbTaskPercent = new System.Windows.Forms.TrackBar();
            this.lblRes = new System.Windows.Forms.Label();
            this.lbltaskNO = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.notifyTask = new System.Windows.Forms.NotifyIcon(this.components);
            this.AppMenu = new System.Windows.Forms.ContextMenu();
            this.AppMenuExit = new System.Windows.Forms.MenuItem();
            this.TaskTimer = new System.Timers.Timer();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.font_Dialog = new System.Windows.Forms.FontDialog();
            this.color_Dialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelTask.SuspendLayout();
            this.tab_Task.SuspendLayout();
            this.tp_List.SuspendLayout();
            this.tp_Tree.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tab_taskSub.SuspendLayout();
            this.tp_Content.SuspendLayout();
            this.pnl_Option.SuspendLayout();
            this.tp_SubDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_TaskSub)).BeginInit();
            this.gb_Option.SuspendLayout();
            this.grpOption.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbTaskPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaskTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile,
            this.miEdit,
            this.miTool,
            this.miHelp});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFileNew,
            this.miFileOpen,
            this.miFileSave,
            this.miFileBreak,
            this.mi_Export,
            this.mi_Import,
            this.menuItem6,
            this.miFileExit});
            this.miFile.Text = "任务(&F)";
            // 
            // miFileNew
            // 
            this.miFileNew.Index = 0;
            this.miFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.miFileNew.Text = "新建(&N)";
            this.miFileNew.Click += new System.EventHandler(this.miFileNew_Click);
            // 
            // miFileOpen
            // 
            this.miFileOpen.Index = 1;
            this.miFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.miFileOpen.Text = "打开(&O)";
            this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
            // 
            // miFileSave
            // 
            this.miFileSave.Index = 2;
            this.miFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.miFileSave.Text = "保存(&S)";
            this.miFileSave.Click += new System.EventHandler(this.miFileSave_Click);
            // 
            // miFileBreak
            // 
            this.miFileBreak.Index = 3;
            this.miFileBreak.Text = "-";
            // 
            // mi_Export
            // 
            this.mi_Export.Index = 4;
            this.mi_Export.Text = "导出";
            this.mi_Export.Click += new System.EventHandler(this.mi_Export_Click);
            // 
            // mi_Import
            // 
            this.mi_Import.Index = 5;
            this.mi_Import.Text = "导入";
            this.mi_Import.Click += new System.EventHandler(this.mi_Import_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            this.menuItem6.Text = "-";
            // 
            // miFileExit
            // 
            this.miFileExit.Index = 7;
            this.miFileExit.Text = "退出(&X)";
            this.miFileExit.Click += new System.EventHandler(this.AppMenuExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.Index = 1;
            this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miEditUndo,
            this.miEditRedo,
            this.menuItem3,
            this.miEditCopy,
            this.miEditCut,
            this.miEditPaste,
            this.miEditBreak,
            this.miEditAll});
            this.miEdit.Text = "编辑(&E)";
            // 
            // miEditUndo
            // 
            this.miEditUndo.Index = 0;
            this.miEditUndo.Text = "撤消(&U)";
            // 
            // miEditRedo
            // 
            this.miEditRedo.Index = 1;
            this.miEditRedo.Text = "重做(&R)";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // miEditCopy
            // 
            this.miEditCopy.Index = 3;
            this.miEditCopy.Text = "复制(&C)";
            this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
            // 
            // miEditCut
            // 
            this.miEditCut.Index = 4;
            this.miEditCut.Text = "剪切(&T)";
            this.miEditCut.Click += new System.EventHandler(this.miEditCut_Click);
            // 
            // miEditPaste
            // 
            this.miEditPaste.Index = 5;
            this.miEditPaste.Text = "粘贴(&P)";
            this.miEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
            // 
            // miEditBreak
            // 
            this.miEditBreak.Index = 6;
            this.miEditBreak.Text = "-";
            // 
            // miEditAll
            // 
            this.miEditAll.Index = 7;
            this.miEditAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.miEditAll.Text = "全选(&A)";
            // 
            // miTool
            // 
            this.miTool.Index = 2;
            this.miTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miToolOption});
            this.miTool.Text = "工具(&T)";
            // 
            // miToolOption
            // 
            this.miToolOption.Index = 0;
            this.miToolOption.Text = "选项(&O)";
            this.miToolOption.Click += new System.EventHandler(this.miToolOption_Click);
            // 
            // miHelp
            // 
            this.miHelp.Index = 3;
            this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miHelpAbout});
            this.miHelp.Text = "帮助(&H)";
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Index = 0;
            this.miHelpAbout.Text = "关于...";
            this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
            // 
            // MenuImageList
            // 
            this.MenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuImageList.ImageStream")));
            this.MenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MenuImageList.Images.SetKeyName(0, "");
            this.MenuImageList.Images.SetKeyName(1, "");
            this.MenuImageList.Images.SetKeyName(2, "");
            this.MenuImageList.Images.SetKeyName(3, "");
            this.MenuImageList.Images.SetKeyName(4, "");
            this.MenuImageList.Images.SetKeyName(5, "");
            this.MenuImageList.Images.SetKeyName(6, "");
            this.MenuImageList.Images.SetKeyName(7, "");
            this.MenuImageList.Images.SetKeyName(8, "");
            this.MenuImageList.Images.SetKeyName(9, "");
            this.MenuImageList.Images.SetKeyName(10, "");
            this.MenuImageList.Images.SetKeyName(11, "");
            this.MenuImageList.Images.SetKeyName(12, "");
            this.MenuImageList.Images.SetKeyName(13, "");
            this.MenuImageList.Images.SetKeyName(14, "export2.ico");
            this.MenuImageList.Images.SetKeyName(15, "import1.ico");
            this.MenuImageList.Images.SetKeyName(16, "");
            this.MenuImageList.Images.SetKeyName(17, "");
            this.MenuImageList.Images.SetKeyName(18, "");
            this.MenuImageList.Images.SetKeyName(19, "");
            this.MenuImageList.Images.SetKeyName(20, "");
            this.MenuImageList.Images.SetKeyName(21, "");
            this.MenuImageList.Images.SetKeyName(22, "text_align_left.ico");
            this.MenuImageList.Images.SetKeyName(23, "text_align_center.ico");
            this.MenuImageList.Images.SetKeyName(24, "text_align_right.ico");
            this.MenuImageList.Images.SetKeyName(25, "text_rich_colored.ico");
            this.MenuImageList.Images.SetKeyName(26, "insertorderedlist.gif");
            this.MenuImageList.Images.SetKeyName(27, "insertunorderedlist.gif");
            this.MenuImageList.Images.SetKeyName(28, "outdent.gif");
            this.MenuImageList.Images.SetKeyName(29, "indent.gif");
            // 
            // LogToolBar
            // 
            this.LogToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarNew,
            this.toolBarOpen,
            this.toolBarSave,
            this.toolBarAllTask,
            this.toolBarCopy,
            this.toolBarCut,
            this.toolBarPaste,
            this.toolBarExport,
            this.toolBarImport});
            this.LogToolBar.DropDownArrows = true;
            this.LogToolBar.ImageList = this.MenuImageList;
            this.LogToolBar.Location = new System.Drawing.Point(0, 0);
            this.LogToolBar.Name = "LogToolBar";
            this.LogToolBar.ShowToolTips = true;
            this.LogToolBar.Size = new System.Drawing.Size(872, 40);
            this.LogToolBar.TabIndex = 1;
            this.LogToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.LogToolBar_ButtonClick);
            // 
            // toolBarNew
            // 
            this.toolBarNew.ImageIndex = 0;
            this.toolBarNew.Name = "toolBarNew";
            this.toolBarNew.Tag = "0";
            this.toolBarNew.Text = "新建";
            this.toolBarNew.ToolTipText = "新建";
            // 
            // toolBarOpen
            // 
            this.toolBarOpen.ImageIndex = 1;
            this.toolBarOpen.Name = "toolBarOpen";
            this.toolBarOpen.Tag = "1";
            this.toolBarOpen.Text = "打开";
            this.toolBarOpen.ToolTipText = "打开";
            // 
            // toolBarSave
            // 
            this.toolBarSave.ImageIndex = 2;
            this.toolBarSave.Name = "toolBarSave";
            this.toolBarSave.Tag = "2";
            this.toolBarSave.Text = "保存";
            this.toolBarSave.ToolTipText = "保存";
            // 
            // toolBarAllTask
            // 
            this.toolBarAllTask.ImageIndex = 9;
            this.toolBarAllTask.Name = "toolBarAllTask";
            this.toolBarAllTask.Tag = "3";
            this.toolBarAllTask.Text = "所有日志";
            // 
            // toolBarCopy
            // 
            this.toolBarCopy.ImageIndex = 5;
            this.toolBarCopy.Name = "toolBarCopy";
            this.toolBarCopy.Tag = "4";
            this.toolBarCopy.Text = "复制";
            this.toolBarCopy.ToolTipText = "复制";
            // 
            // toolBarCut
            // 
            this.toolBarCut.ImageIndex = 6;
            this.toolBarCut.Name = "toolBarCut";
            this.toolBarCut.Tag = "5";
            this.toolBarCut.Text = "剪切";
            this.toolBarCut.ToolTipText = "剪切";
            // 
            // toolBarPaste
            // 
            this.toolBarPaste.ImageIndex = 7;
            this.toolBarPaste.Name = "toolBarPaste";
            this.toolBarPaste.Tag = "6";
            this.toolBarPaste.Text = "粘贴";
            this.toolBarPaste.ToolTipText = "粘贴";
            // 
            // toolBarExport
            // 
            this.toolBarExport.ImageIndex = 14;
            this.toolBarExport.Name = "toolBarExport";
            this.toolBarExport.Tag = "7";
            this.toolBarExport.Text = "导出";
            this.toolBarExport.ToolTipText = "任务导出";
            // 
            // toolBarImport
            // 
            this.toolBarImport.ImageIndex = 15;
            this.toolBarImport.Name = "toolBarImport";
            this.toolBarImport.Tag = "8";
            this.toolBarImport.Text = "导入";
            this.toolBarImport.ToolTipText = "任务导入";
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 582);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel3,
            this.statusBarPanel2});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(872, 22);
            this.statusBar1.TabIndex = 3;
            this.statusBar1.Text = "statusBar1";
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Text = "软件开发：王明";
            this.statusBarPanel1.Width = 160;
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel3.Icon")));
            this.statusBarPanel3.Name = "statusBarPanel3";
            this.statusBarPanel3.Text = " 只要精神不滑坡，方法总比问题多！！！";
            this.statusBarPanel3.Width = 520;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBarPanel2.Text = "开发时间：2005-08-08";
            this.statusBarPanel2.Width = 200;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelTask);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 542);
            this.panel1.TabIndex = 4;
            // 
            // panelTask
            // 
            this.panelTask.Controls.Add(this.tab_Task);
            this.panelTask.Controls.Add(this.monthcal);
            this.panelTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTask.Location = new System.Drawing.Point(0, 0);
            this.panelTask.Name = "panelTask";
            this.panelTask.Size = new System.Drawing.Size(280, 542);
            this.panelTask.TabIndex = 1;
            // 
            // tab_Task
            // 
            this.tab_Task.Controls.Add(this.tp_List);
            this.tab_Task.Controls.Add(this.tp_Tree);
            this.tab_Task.Controls.Add(this.tp_Query);
            this.tab_Task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Task.HotTrack = true;
            this.tab_Task.ItemSize = new System.Drawing.Size(80, 20);
            this.tab_Task.Location = new System.Drawing.Point(0, 145);
            this.tab_Task.Name = "tab_Task";
            this.tab_Task.SelectedIndex = 0;
            this.tab_Task.Size = new System.Drawing.Size(280, 397);
            this.tab_Task.TabIndex = 3;
            // 
            // tp_List
            // 
            this.tp_List.Controls.Add(this.ltvTask);
            this.tp_List.Location = new System.Drawing.Point(4, 24);
            this.tp_List.Name = "tp_List";
            this.tp_List.Size = new System.Drawing.Size(272, 369);
            this.tp_List.TabIndex = 0;
            this.tp_List.Text = "列表视图";
            this.tp_List.UseVisualStyleBackColor = true;
            // 
            // ltvTask
            // 
            this.ltvTask.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.ltvTask.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.ltvTask.AllowColumnReorder = true;
            this.ltvTask.AutoArrange = false;
            this.ltvTask.BackColor = System.Drawing.SystemColors.Info;
            this.ltvTask.CausesValidation = false;
            this.ltvTask.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TaskNO,
            this.TaskName,
            this.TaskPercent,
            this.TaskType,
            this.TaskCompleteDate,
            this.IsAlarm,
            this.IsDay,
            this.IsWeek,
            this.IsMonth});
            this.ltvTask.ContextMenu = this.TaskMenu;
            this.ltvTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltvTask.FullRowSelect = true;
            this.ltvTask.GridLines = true;
            this.ltvTask.HoverSelection = true;
            this.ltvTask.LargeImageList = this.imgTask;
            this.ltvTask.Location = new System.Drawing.Point(0, 0);
            this.ltvTask.Name = "ltvTask";
            this.ltvTask.Size = new System.Drawing.Size(272, 369);
            this.ltvTask.SmallImageList = this.imgTask;
            this.ltvTask.TabIndex = 0;
            this.ltvTask.UseCompatibleStateImageBehavior = false;
            this.ltvTask.View = System.Windows.Forms.View.Details;
            this.ltvTask.ItemActivate += new System.EventHandler(this.ltvTask_ItemActivate);
            // 
            // TaskNO
            // 
            this.TaskNO.Text = "序号";
            this.TaskNO.Width = 40;
            // 
            // TaskName
            // 
            this.TaskName.Text = "任务名称";
            this.TaskName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TaskName.Width = 120;
            // 
            // TaskPercent
            // 
            this.TaskPercent.Text = "进度";
            this.TaskPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TaskPercent.Width = 45;
            // 
            // TaskType
            // 
            this.TaskType.Text = "任务类别";
            // 
            // TaskCompleteDate
            // 
            this.TaskCompleteDate.Text = "完成时间";
            this.TaskCompleteDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TaskCompleteDate.Width = 120;
            // 
            // IsAlarm
            // 
            this.IsAlarm.Text = "提醒";
            this.IsAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IsAlarm.Width = 40;
            // 
            // IsDay
            // 
            this.IsDay.Text = "天任务";
            this.IsDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // IsWeek
            // 
            this.IsWeek.Text = "周任务";
            this.IsWeek.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // IsMonth
            // 
            this.IsMonth.Text = "月任务";
            this.IsMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TaskMenu
            // 
            this.TaskMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.TaskMenuNew,
            this.TaskMenuComplete,
            this.TaskMenuMove,
            this.TaskMenuCoalition,
            this.TaskMenuRefresh,
            this.TaskMenuDelete});
            // 
            // TaskMenuNew
            // 
            this.TaskMenuNew.Index = 0;
            this.TaskMenuNew.Text = "新建任务(&N)";
            this.TaskMenuNew.Click += new System.EventHandler(this.miFileNew_Click);
            // 
            // TaskMenuComplete
            // 
            this.TaskMenuComplete.Index = 1;
            this.TaskMenuComplete.Text = "任务完成(&C)";
            // 
            // TaskMenuMove
            // 
            this.TaskMenuMove.Index = 2;
            this.TaskMenuMove.Text = "移动任务";
            // 
            // TaskMenuCoalition
            // 
            this.TaskMenuCoalition.Index = 3;
            this.TaskMenuCoalition.Text = "合并任务";
            // 
            // TaskMenuRefresh
            // 
            this.TaskMenuRefresh.Index = 4;
            this.TaskMenuRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.TaskMenuRefresh.Text = "刷新";
            // 
            // TaskMenuDelete
            // 
            this.TaskMenuDelete.Index = 5;
            this.TaskMenuDelete.Text = "删除任务";
            // 
            // imgTask
            // 
            this.imgTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTask.ImageStream")));
            this.imgTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTask.Images.SetKeyName(0, "");
            this.imgTask.Images.SetKeyName(1, "");
            this.imgTask.Images.SetKeyName(2, "");
            this.imgTask.Images.SetKeyName(3, "");
            this.imgTask.Images.SetKeyName(4, "");
            this.imgTask.Images.SetKeyName(5, "");
            this.imgTask.Images.SetKeyName(6, "");
            this.imgTask.Images.SetKeyName(7, "");
            this.imgTask.Images.SetKeyName(8, "");
            this.imgTask.Images.SetKeyName(9, "");
            this.imgTask.Images.SetKeyName(10, "");
            this.imgTask.Images.SetKeyName(11, "");
            this.imgTask.Images.SetKeyName(12, "");
            this.imgTask.Images.SetKeyName(13, "");
            this.imgTask.Images.SetKeyName(14, "");
            this.imgTask.Images.SetKeyName(15, "");
            this.imgTask.Images.SetKeyName(16, "");
            this.imgTask.Images.SetKeyName(17, "");
            this.imgTask.Images.SetKeyName(18, "");
            this.imgTask.Images.SetKeyName(19, "");
            this.imgTask.Images.SetKeyName(20, "");
            this.imgTask.Images.SetKeyName(21, "");
            this.imgTask.Images.SetKeyName(22, "");
            this.imgTask.Images.SetKeyName(23, "");
            this.imgTask.Images.SetKeyName(24, "");
            // 
            // tp_Tree
            // 
            this.tp_Tree.Controls.Add(this.trTask);
            this.tp_Tree.Location = new System.Drawing.Point(4, 24);
            this.tp_Tree.Name = "tp_Tree";
            this.tp_Tree.Size = new System.Drawing.Size(272, 360);
            this.tp_Tree.TabIndex = 1;
            this.tp_Tree.Text = "树视图";
            this.tp_Tree.UseVisualStyleBackColor = true;
            // 
            // trTask
            // 
            this.trTask.BackColor = System.Drawing.SystemColors.Info;
            this.trTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trTask.ImageIndex = 23;
            this.trTask.ImageList = this.imgTask;
            this.trTask.Location = new System.Drawing.Point(0, 0);
            this.trTask.Name = "trTask";
            this.trTask.SelectedImageIndex = 24;
            this.trTask.Size = new System.Drawing.Size(272, 360);
            this.trTask.TabIndex = 2;
            this.trTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trTask_AfterSelect);
            // 
            // tp_Query
            // 
            this.tp_Query.Location = new System.Drawing.Point(4, 24);
            this.tp_Query.Name = "tp_Query";
            this.tp_Query.Size = new System.Drawing.Size(272, 360);
            this.tp_Query.TabIndex = 2;
            this.tp_Query.Text = "任务查询";
            this.tp_Query.UseVisualStyleBackColor = true;
            // 
            // monthcal
            // 
            this.monthcal.BackColor = System.Drawing.SystemColors.Info;
            this.monthcal.Dock = System.Windows.Forms.DockStyle.Top;
            this.monthcal.Location = new System.Drawing.Point(0, 0);
            this.monthcal.Name = "monthcal";
            this.monthcal.TabIndex = 4;
            this.monthcal.TitleBackColor = System.Drawing.Color.ForestGreen;
            this.monthcal.TitleForeColor = System.Drawing.SystemColors.Info;
            this.monthcal.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthcal_DateSelected);
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.txtCaption);
            this.panelMain.Controls.Add(this.tab_taskSub);
            this.panelMain.Controls.Add(this.grpOption);
            this.panelMain.Controls.Add(this.lbltaskNO);
            this.panelMain.Controls.Add(this.lblCaption);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(280, 40);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(592, 542);
            this.panelMain.TabIndex = 5;
            // 
            // txtCaption
            // 
            this.txtCaption.BackColor = System.Drawing.SystemColors.Info;
            this.txtCaption.ContextMenu = this.EditMenu;
            this.txtCaption.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCaption.Location = new System.Drawing.Point(99, 4);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(482, 21);
            this.txtCaption.TabIndex = 1;
            this.txtCaption.Enter += new System.EventHandler(this.txtCaption_Enter);
            this.txtCaption.Leave += new System.EventHandler(this.txtCaption_Leave);
            // 
            // EditMenu
            // 
            this.EditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.EditMenuUndo,
            this.EditMenuRedo,
            this.menuItem8,
            this.EditMenuCopy,
            this.EditMenuCut,
            this.EditMenuPaste,
            this.menuItem5,
            this.EditmenuAll});
            // 
            // EditMenuUndo
            // 
            this.EditMenuUndo.Index = 0;
            this.EditMenuUndo.Text = "撤消(&U)";
            // 
            // EditMenuRedo
            // 
            this.EditMenuRedo.Index = 1;
            this.EditMenuRedo.Text = "重做(&R)";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 2;
            this.menuItem8.Text = "-";
            // 
            // EditMenuCopy
            // 
            this.EditMenuCopy.Index = 3;
            this.EditMenuCopy.Text = "复制(&C)";
            this.EditMenuCopy.Click += new System.EventHandler(this.miEditCopy_Click);
            // 
            // EditMenuCut
            // 
            this.EditMenuCut.Index = 4;
            this.EditMenuCut.Text = "剪切(&T)";
            this.EditMenuCut.Click += new System.EventHandler(this.miEditCut_Click);
            // 
            // EditMenuPaste
            // 
            this.EditMenuPaste.Index = 5;
            this.EditMenuPaste.Text = "粘贴(&P)";
            this.EditMenuPaste.Click += new System.EventHandler(this.miEditPaste_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 6;
            this.menuItem5.Text = "-";
            // 
            // EditmenuAll
            // 
            this.EditmenuAll.Index = 7;
            this.EditmenuAll.Text = "全选(&A)";
            // 
            // tab_taskSub
            // 
            this.tab_taskSub.Controls.Add(this.tp_Content);
            this.tab_taskSub.Controls.Add(this.tp_SubDataGrid);
            this.tab_taskSub.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tab_taskSub.HotTrack = true;
            this.tab_taskSub.ItemSize = new System.Drawing.Size(60, 20);
            this.tab_taskSub.Location = new System.Drawing.Point(0, 121);
            this.tab_taskSub.Name = "tab_taskSub";
            this.tab_taskSub.SelectedIndex = 0;
            this.tab_taskSub.Size = new System.Drawing.Size(590, 419);
            this.tab_taskSub.TabIndex = 4;
            // 
            // tp_Content
            // 
            this.tp_Content.Controls.Add(this.rchContent);
            this.tp_Content.Controls.Add(this.pnl_Option);
            this.tp_Content.Location = new System.Drawing.Point(4, 24);
            this.tp_Content.Name = "tp_Content";
            this.tp_Content.Size = new System.Drawing.Size(582, 391);
            this.tp_Content.TabIndex = 1;
            this.tp_Content.Text = "任务描述";
            // 
            // rchContent
            // 
            this.rchContent.AcceptsTab = true;
            this.rchContent.AutoWordSelection = true;
            this.rchContent.BackColor = System.Drawing.SystemColors.Info;
            this.rchContent.BulletIndent = 4;
            this.rchContent.ContextMenu = this.EditMenu;
            this.rchContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchContent.EnableAutoDragDrop = true;
            this.rchContent.Font = new System.Drawing.Font("宋体", 10F);
            this.rchContent.HideSelection = false;
            this.rchContent.Location = new System.Drawing.Point(0, 27);
            this.rchContent.Name = "rchContent";
            this.rchContent.Size = new System.Drawing.Size(582, 364);
            this.rchContent.TabIndex = 3;
            this.rchContent.TabStop = false;
            this.rchContent.Text = "";
            // 
            // pnl_Option
            // 
            this.pnl_Option.Controls.Add(this.button12);
            this.pnl_Option.Controls.Add(this.btn_insertunorderedlist);
            this.pnl_Option.Controls.Add(this.button11);
            this.pnl_Option.Controls.Add(this.btn_Color);
            this.pnl_Option.Controls.Add(this.btn_Indent);
            this.pnl_Option.Controls.Add(this.btn_AlignCenter);
            this.pnl_Option.Controls.Add(this.button9);
            this.pnl_Option.Controls.Add(this.btn_insertorderedlist);
            this.pnl_Option.Controls.Add(this.button8);
            this.pnl_Option.Controls.Add(this.btn_AlignRight);
            this.pnl_Option.Controls.Add(this.btn_outdent);
            this.pnl_Option.Controls.Add(this.btn_AlignLeft);
            this.pnl_Option.Controls.Add(this.btn_Underline);
            this.pnl_Option.Controls.Add(this.btn_Bold);
            this.pnl_Option.Controls.Add(this.btn_Normal);
            this.pnl_Option.Controls.Add(this.btn_Italics);
            this.pnl_Option.Controls.Add(this.btn_Font);
            this.pnl_Option.Controls.Add(this.btn_Image);
            this.pnl_Option.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Option.Location = new System.Drawing.Point(0, 0);
            this.pnl_Option.Name = "pnl_Option";
            this.pnl_Option.Size = new System.Drawing.Size(582, 27);
            this.pnl_Option.TabIndex = 4;
            // 
            // button12
            // 
            this.button12.ImageIndex = 17;
            this.button12.Location = new System.Drawing.Point(473, 3);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(23, 23);
            this.button12.TabIndex = 5;
            this.button12.UseVisualStyleBackColor = true;
            // 
            // btn_insertunorderedlist
            // 
            this.btn_insertunorderedlist.BackColor = System.Drawing.SystemColors.Control;
            this.btn_insertunorderedlist.ImageIndex = 27;
            this.btn_insertunorderedlist.ImageList = this.MenuImageList;
            this.btn_insertunorderedlist.Location = new System.Drawing.Point(311, 3);
            this.btn_insertunorderedlist.Name = "btn_insertunorderedlist";
            this.btn_insertunorderedlist.Size = new System.Drawing.Size(23, 23);
            this.btn_insertunorderedlist.TabIndex = 5;
            this.btn_insertunorderedlist.UseVisualStyleBackColor = false;
            this.btn_insertunorderedlist.Click += new System.EventHandler(this.btn_insertunorderedlist_Click);
            // 
            // button11
            // 
            this.button11.ImageIndex = 17;
            this.button11.Location = new System.Drawing.Point(419, 3);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(23, 23);
            this.button11.TabIndex = 5;
            this.button11.UseVisualStyleBackColor = true;
            // 
            // btn_Color
            // 
            this.btn_Color.ImageIndex = 25;
            this.btn_Color.ImageList = this.MenuImageList;
            this.btn_Color.Location = new System.Drawing.Point(257, 3);
            this.btn_Color.Name = "btn_Color";
            this.btn_Color.Size = new System.Drawing.Size(23, 23);
            this.btn_Color.TabIndex = 5;
            this.btn_Color.UseVisualStyleBackColor = true;
            this.btn_Color.Click += new System.EventHandler(this.btn_Color_Click);
            // 
            // btn_Indent
            // 
            this.btn_Indent.ImageIndex = 29;
            this.btn_Indent.ImageList = this.MenuImageList;
            this.btn_Indent.Location = new System.Drawing.Point(365, 3);
            this.btn_Indent.Name = "btn_Indent";
            this.btn_Indent.Size = new System.Drawing.Size(23, 23);
            this.btn_Indent.TabIndex = 5;
            this.btn_Indent.UseVisualStyleBackColor = true;
            this.btn_Indent.Click += new System.EventHandler(this.btn_Indent_Click);
            // 
            // btn_AlignCenter
            // 
            this.btn_AlignCenter.ImageIndex = 23;
            this.btn_AlignCenter.ImageList = this.MenuImageList;
            this.btn_AlignCenter.Location = new System.Drawing.Point(203, 3);
            this.btn_AlignCenter.Name = "btn_AlignCenter";
            this.btn_AlignCenter.Size = new System.Drawing.Size(23, 23);
            this.btn_AlignCenter.TabIndex = 5;
            this.btn_AlignCenter.UseVisualStyleBackColor = true;
            this.btn_AlignCenter.Click += new System.EventHandler(this.btn_AlignCenter_Click);
            // 
            // button9
            // 
            this.button9.ImageIndex = 17;
            this.button9.Location = new System.Drawing.Point(446, 3);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(23, 23);
            this.button9.TabIndex = 5;
            this.button9.UseVisualStyleBackColor = true;
            // 
            // btn_insertorderedlist
            // 
            this.btn_insertorderedlist.ImageIndex = 26;
            this.btn_insertorderedlist.ImageList = this.MenuImageList;
            this.btn_insertorderedlist.Location = new System.Drawing.Point(284, 3);
            this.btn_insertorderedlist.Name = "btn_insertorderedlist";
            this.btn_insertorderedlist.Size = new System.Drawing.Size(23, 23);
            this.btn_insertorderedlist.TabIndex = 5;
            this.btn_insertorderedlist.UseVisualStyleBackColor = true;
            this.btn_insertorderedlist.Click += new System.EventHandler(this.btn_insertorderedlist_Click);
            // 
            // button8
            // 
            this.button8.ImageIndex = 17;
            this.button8.Location = new System.Drawing.Point(392, 3);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(23, 23);
            this.button8.TabIndex = 5;
            this.button8.UseVisualStyleBackColor = true;
            // 
            // btn_AlignRight
            // 
            this.btn_AlignRight.ImageIndex = 24;
            this.btn_AlignRight.ImageList = this.MenuImageList;
            this.btn_AlignRight.Location = new System.Drawing.Point(230, 3);
            this.btn_AlignRight.Name = "btn_AlignRight";
            this.btn_AlignRight.Size = new System.Drawing.Size(23, 23);
            this.btn_AlignRight.TabIndex = 5;
            this.btn_AlignRight.UseVisualStyleBackColor = true;
            this.btn_AlignRight.Click += new System.EventHandler(this.btn_AlignRight_Click);
            // 
            // btn_outdent
            // 
            this.btn_outdent.ImageIndex = 28;
            this.btn_outdent.ImageList = this.MenuImageList;
            this.btn_outdent.Location = new System.Drawing.Point(338, 3);
            this.btn_outdent.Name = "btn_outdent";
            this.btn_outdent.Size = new System.Drawing.Size(23, 23);
            this.btn_outdent.TabIndex = 5;
            this.btn_outdent.UseVisualStyleBackColor = true;
            this.btn_outdent.Click += new System.EventHandler(this.btn_outdent_Click);
            // 
            // btn_AlignLeft
            // 
            this.btn_AlignLeft.ImageIndex = 22;
            this.btn_AlignLeft.ImageList = this.MenuImageList;
            this.btn_AlignLeft.Location = new System.Drawing.Point(176, 3);
            this.btn_AlignLeft.Name = "btn_AlignLeft";
            this.btn_AlignLeft.Size = new System.Drawing.Size(23, 23);
            this.btn_AlignLeft.TabIndex = 5;
            this.btn_AlignLeft.UseVisualStyleBackColor = true;
            this.btn_AlignLeft.Click += new System.EventHandler(this.btn_AlignLeft_Click);
            // 
            // btn_Underline
            // 
            this.btn_Underline.ImageIndex = 21;
            this.btn_Underline.ImageList = this.MenuImageList;
            this.btn_Underline.Location = new System.Drawing.Point(120, 3);
            this.btn_Underline.Name = "btn_Underline";
            this.btn_Underline.Size = new System.Drawing.Size(24, 23);
            this.btn_Underline.TabIndex = 6;
            this.btn_Underline.UseVisualStyleBackColor = true;
            this.btn_Underline.Click += new System.EventHandler(this.btn_Underline_Click);
            // 
            // btn_Bold
            // 
            this.btn_Bold.ImageIndex = 18;
            this.btn_Bold.ImageList = this.MenuImageList;
            this.btn_Bold.Location = new System.Drawing.Point(64, 3);
            this.btn_Bold.Name = "btn_Bold";
            this.btn_Bold.Size = new System.Drawing.Size(24, 23);
            this.btn_Bold.TabIndex = 4;
            this.btn_Bold.UseVisualStyleBackColor = true;
            this.btn_Bold.Click += new System.EventHandler(this.btn_Bold_Click);
            // 
            // btn_Normal
            // 
            this.btn_Normal.ImageIndex = 20;
            this.btn_Normal.ImageList = this.MenuImageList;
            this.btn_Normal.Location = new System.Drawing.Point(148, 3);
            this.btn_Normal.Name = "btn_Normal";
            this.btn_Normal.Size = new System.Drawing.Size(24, 23);
            this.btn_Normal.TabIndex = 2;
            this.btn_Normal.UseVisualStyleBackColor = true;
            this.btn_Normal.Click += new System.EventHandler(this.btn_Normal_Click);
            // 
            // btn_Italics
            // 
            this.btn_Italics.ImageIndex = 19;
            this.btn_Italics.ImageList = this.MenuImageList;
            this.btn_Italics.Location = new System.Drawing.Point(92, 3);
            this.btn_Italics.Name = "btn_Italics";
            this.btn_Italics.Size = new System.Drawing.Size(24, 23);
            this.btn_Italics.TabIndex = 3;
            this.btn_Italics.UseVisualStyleBackColor = true;
            this.btn_Italics.Click += new System.EventHandler(this.btn_Italics_Click);
            // 
            // btn_Font
            // 
            this.btn_Font.ImageIndex = 17;
            this.btn_Font.ImageList = this.MenuImageList;
            this.btn_Font.Location = new System.Drawing.Point(36, 3);
            this.btn_Font.Name = "btn_Font";
            this.btn_Font.Size = new System.Drawing.Size(24, 23);
            this.btn_Font.TabIndex = 1;
            this.btn_Font.UseVisualStyleBackColor = true;
            this.btn_Font.Click += new System.EventHandler(this.btn_Font_Click);
            // 
            // btn_Image
            // 
            this.btn_Image.ImageIndex = 16;
            this.btn_Image.ImageList = this.MenuImageList;
            this.btn_Image.Location = new System.Drawing.Point(8, 3);
            this.btn_Image.Name = "btn_Image";
            this.btn_Image.Size = new System.Drawing.Size(24, 23);
            this.btn_Image.TabIndex = 0;
            this.btn_Image.UseVisualStyleBackColor = true;
            this.btn_Image.Click += new System.EventHandler(this.btn_Image_Click);
            // 
            // tp_SubDataGrid
            // 
            this.tp_SubDataGrid.Controls.Add(this.dg_TaskSub);
            this.tp_SubDataGrid.Controls.Add(this.gb_Option);
            this.tp_SubDataGrid.Location = new System.Drawing.Point(4, 24);
            this.tp_SubDataGrid.Name = "tp_SubDataGrid";
            this.tp_SubDataGrid.Size = new System.Drawing.Size(582, 391);
            this.tp_SubDataGrid.TabIndex = 0;
            this.tp_SubDataGrid.Text = "任务明细";
            // 
            // dg_TaskSub
            // 
            this.dg_TaskSub.AlternatingBackColor = System.Drawing.Color.MistyRose;
            this.dg_TaskSub.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dg_TaskSub.CaptionVisible = false;
            this.dg_TaskSub.DataMember = "TaskSub";
            this.dg_TaskSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_TaskSub.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_TaskSub.Location = new System.Drawing.Point(0, 34);
            this.dg_TaskSub.Name = "dg_TaskSub";
            this.dg_TaskSub.Size = new System.Drawing.Size(582, 357);
            this.dg_TaskSub.TabIndex = 0;
            this.dg_TaskSub.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgts_Tasksub});
            // 
            // dgts_Tasksub
            // 
            this.dgts_Tasksub.AlternatingBackColor = System.Drawing.Color.MistyRose;
            this.dgts_Tasksub.DataGrid = this.dg_TaskSub;
            this.dgts_Tasksub.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgtc_TaskSubCaption,
            this.dgtc_TaskSubContent,
            this.dgtc_TaskSubRes,
            this.dgtc_TaskSpanTime,
            this.dgtc_TaskSubDate});
            this.dgts_Tasksub.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgts_Tasksub.MappingName = "TaskSub";
            // 
            // dgtc_TaskSubCaption
            // 
            this.dgtc_TaskSubCaption.Format = "";
            this.dgtc_TaskSubCaption.FormatInfo = null;
            this.dgtc_TaskSubCaption.HeaderText = "子任务";
            this.dgtc_TaskSubCaption.MappingName = "TaskSubCaption";
            this.dgtc_TaskSubCaption.Width = 75;
            // 
            // dgtc_TaskSubContent
            // 
            this.dgtc_TaskSubContent.Format = "";
            this.dgtc_TaskSubContent.FormatInfo = null;
            this.dgtc_TaskSubContent.HeaderText = "描述";
            this.dgtc_TaskSubContent.MappingName = "TaskSubContent";
            this.dgtc_TaskSubContent.Width = 350;
            // 
            // dgtc_TaskSubRes
            // 
            this.dgtc_TaskSubRes.Format = "";
            this.dgtc_TaskSubRes.FormatInfo = null;
            this.dgtc_TaskSubRes.HeaderText = "资源";
            this.dgtc_TaskSubRes.MappingName = "TaskSubRes";
            this.dgtc_TaskSubRes.Width = 50;
            // 
            // dgtc_TaskSpanTime
            // 
            this.dgtc_TaskSpanTime.Format = "";
            this.dgtc_TaskSpanTime.FormatInfo = null;
            this.dgtc_TaskSpanTime.HeaderText = "分";
            this.dgtc_TaskSpanTime.MappingName = "TaskSpanTime";
            this.dgtc_TaskSpanTime.Width = 30;
            // 
            // dgtc_TaskSubDate
            // 
            this.dgtc_TaskSubDate.Format = "MM-dd HH:mm";
            this.dgtc_TaskSubDate.FormatInfo = null;
            this.dgtc_TaskSubDate.HeaderText = "日期";
            this.dgtc_TaskSubDate.MappingName = "TaskSubDate";
            this.dgtc_TaskSubDate.Width = 80;
            // 
            // gb_Option
            // 
            this.gb_Option.Controls.Add(this.btn_Add);
            this.gb_Option.Controls.Add(this.btn_Cancel);
            this.gb_Option.Controls.Add(this.btn_Save);
            this.gb_Option.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_Option.Location = new System.Drawing.Point(0, 0);
            this.gb_Option.Name = "gb_Option";
            this.gb_Option.Size = new System.Drawing.Size(582, 34);
            this.gb_Option.TabIndex = 1;
            this.gb_Option.TabStop = false;
            // 
            // btn_Add
            // 
            this.btn_Add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Add.ImageIndex = 0;
            this.btn_Add.ImageList = this.MenuImageList;
            this.btn_Add.Location = new System.Drawing.Point(5, 8);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(82, 23);
            this.btn_Add.TabIndex = 0;
            this.btn_Add.Text = "新增记录";
            this.btn_Add.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(93, 8);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Save.ImageIndex = 2;
            this.btn_Save.ImageList = this.MenuImageList;
            this.btn_Save.Location = new System.Drawing.Point(181, 8);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(82, 23);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "保存记录";
            this.btn_Save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // grpOption
            // 
            this.grpOption.Controls.Add(this.groupBox1);
            this.grpOption.Controls.Add(this.dtpReckonDate);
            this.grpOption.Controls.Add(this.txtTaskPercent);
            this.grpOption.Controls.Add(this.txtDate);
            this.grpOption.Controls.Add(this.label5);
            this.grpOption.Controls.Add(this.txtCompleteDate);
            this.grpOption.Controls.Add(this.lblCompleteDate);
            this.grpOption.Controls.Add(this.lblReckonDate);
            this.grpOption.Controls.Add(this.label1);
            this.grpOption.Controls.Add(this.cmbTaskType);
            this.grpOption.Controls.Add(this.lblTaskType);
            this.grpOption.Controls.Add(this.txtRes);
            this.grpOption.Controls.Add(this.label2);
            this.grpOption.Controls.Add(this.trbTaskPercent);
            this.grpOption.Controls.Add(this.lblRes);
            this.grpOption.Location = new System.Drawing.Point(3, 29);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(584, 91);
            this.grpOption.TabIndex = 2;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "任务选项";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMonth);
            this.groupBox1.Controls.Add(this.chkWeek);
            this.groupBox1.Controls.Add(this.chkAlarm);
            this.groupBox1.Controls.Add(this.chkDay);
            this.groupBox1.Location = new System.Drawing.Point(488, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(88, 91);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // chkMonth
            // 
            this.chkMonth.Location = new System.Drawing.Point(16, 63);
            this.chkMonth.Name = "chkMonth";
            this.chkMonth.Size = new System.Drawing.Size(64, 24);
            this.chkMonth.TabIndex = 18;
            this.chkMonth.Text = "月任务";
            // 
            // chkWeek
            // 
            this.chkWeek.Location = new System.Drawing.Point(16, 45);
            this.chkWeek.Name = "chkWeek";
            this.chkWeek.Size = new System.Drawing.Size(64, 24);
            this.chkWeek.TabIndex = 17;
            this.chkWeek.Text = "周任务";
            // 
            // chkAlarm
            // 
            this.chkAlarm.Location = new System.Drawing.Point(16, 8);
            this.chkAlarm.Name = "chkAlarm";
            this.chkAlarm.Size = new System.Drawing.Size(64, 24);
            this.chkAlarm.TabIndex = 15;
            this.chkAlarm.Text = "提  醒";
            this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
            // 
            // chkDay
            // 
            this.chkDay.Location = new System.Drawing.Point(16, 27);
            this.chkDay.Name = "chkDay";
            this.chkDay.Size = new System.Drawing.Size(64, 24);
            this.chkDay.TabIndex = 16;
            this.chkDay.Text = "日任务";
            // 
            // dtpReckonDate
            // 
            this.dtpReckonDate.CalendarMonthBackground = System.Drawing.SystemColors.Info;
            this.dtpReckonDate.CalendarTitleForeColor = System.Drawing.SystemColors.Window;
            this.dtpReckonDate.CustomFormat = "yyyy-MM-dd";
            this.dtpReckonDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReckonDate.Location = new System.Drawing.Point(61, 41);
            this.dtpReckonDate.Name = "dtpReckonDate";
            this.dtpReckonDate.Size = new System.Drawing.Size(89, 21);
            this.dtpReckonDate.TabIndex = 5;
            // 
            // txtTaskPercent
            // 
            this.txtTaskPercent.BackColor = System.Drawing.SystemColors.Info;
            this.txtTaskPercent.Location = new System.Drawing.Point(61, 15);
            this.txtTaskPercent.Name = "txtTaskPercent";
            this.txtTaskPercent.Size = new System.Drawing.Size(28, 21);
            this.txtTaskPercent.TabIndex = 19;
            this.txtTaskPercent.Text = "000";
            this.txtTaskPercent.TextChanged += new System.EventHandler(this.txtTaskComplete_TextChanged);
            // 
            // txtDate
            // 
            this.txtDate.BackColor = System.Drawing.SystemColors.Info;
            this.txtDate.Enabled = false;
            this.txtDate.Location = new System.Drawing.Point(377, 41);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(105, 21);
            this.txtDate.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(324, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 21);
            this.label5.TabIndex = 9;
            this.label5.Text = "记录日期";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCompleteDate
            // 
            this.txtCompleteDate.BackColor = System.Drawing.SystemColors.Info;
            this.txtCompleteDate.Enabled = false;
            this.txtCompleteDate.Location = new System.Drawing.Point(212, 40);
            this.txtCompleteDate.Name = "txtCompleteDate";
            this.txtCompleteDate.Size = new System.Drawing.Size(105, 21);
            this.txtCompleteDate.TabIndex = 8;
            this.txtCompleteDate.Text = "2006-06-06 00:00:00";
            this.txtCompleteDate.TextChanged += new System.EventHandler(this.txtTaskComplete_TextChanged);
            // 
            // lblCompleteDate
            // 
            this.lblCompleteDate.Location = new System.Drawing.Point(158, 45);
            this.lblCompleteDate.Name = "lblCompleteDate";
            this.lblCompleteDate.Size = new System.Drawing.Size(54, 16);
            this.lblCompleteDate.TabIndex = 7;
            this.lblCompleteDate.Text = "完成日期";
            this.lblCompleteDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReckonDate
            // 
            this.lblReckonDate.Location = new System.Drawing.Point(6, 47);
            this.lblReckonDate.Name = "lblReckonDate";
            this.lblReckonDate.Size = new System.Drawing.Size(60, 15);
            this.lblReckonDate.TabIndex = 6;
            this.lblReckonDate.Text = "预计完成";
            this.lblReckonDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "完成进度";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTaskType
            // 
            this.cmbTaskType.BackColor = System.Drawing.SystemColors.Info;
            this.cmbTaskType.ItemHeight = 12;
            this.cmbTaskType.Location = new System.Drawing.Point(361, 15);
            this.cmbTaskType.MaxDropDownItems = 12;
            this.cmbTaskType.Name = "cmbTaskType";
            this.cmbTaskType.Size = new System.Drawing.Size(121, 20);
            this.cmbTaskType.TabIndex = 1;
            // 
            // lblTaskType
            // 
            this.lblTaskType.Location = new System.Drawing.Point(309, 21);
            this.lblTaskType.Name = "lblTaskType";
            this.lblTaskType.Size = new System.Drawing.Size(58, 12);
            this.lblTaskType.TabIndex = 0;
            this.lblTaskType.Text = "任务类别";
            this.lblTaskType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRes
            // 
            this.txtRes.BackColor = System.Drawing.SystemColors.Info;
            this.txtRes.ContextMenu = this.EditMenu;
            this.txtRes.Location = new System.Drawing.Point(61, 66);
            this.txtRes.Name = "txtRes";
            this.txtRes.Size = new System.Drawing.Size(421, 21);
            this.txtRes.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(90, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "%";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trbTaskPercent
            // 
            this.trbTaskPercent.Location = new System.Drawing.Point(96, 8);
            this.trbTaskPercent.Maximum = 100;
            this.trbTaskPercent.Name = "trbTaskPercent";
            this.trbTaskPercent.Size = new System.Drawing.Size(208, 45);
            this.trbTaskPercent.TabIndex = 3;
            this.trbTaskPercent.TickFrequency = 5;
            this.trbTaskPercent.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trbTaskPercent.Scroll += new System.EventHandler(this.trbTaskPercent_Scroll);
            // 
            // lblRes
            // 
            this.lblRes.Location = new System.Drawing.Point(6, 72);
            this.lblRes.Name = "lblRes";
            this.lblRes.Size = new System.Drawing.Size(58, 16);
            this.lblRes.TabIndex = 4;
            this.lblRes.Text = "使用资源";
            this.lblRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbltaskNO
            // 
            this.lbltaskNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbltaskNO.Location = new System.Drawing.Point(64, 4);
            this.lbltaskNO.Name = "lbltaskNO";
            this.lbltaskNO.Size = new System.Drawing.Size(32, 19);
            this.lbltaskNO.TabIndex = 17;
            this.lbltaskNO.Text = "0000";
            this.lbltaskNO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(5, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(69, 19);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "任务标题";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // notifyTask
            // 
            this.notifyTask.ContextMenu = this.AppMenu;
            this.notifyTask.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyTask.Icon")));
            this.notifyTask.Text = "WorkLog 1.0";
            this.notifyTask.Visible = true;
            this.notifyTask.DoubleClick += new System.EventHandler(this.notifyTask_DoubleClick);
            // 
            // AppMenu
            // 
            this.AppMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AppMenuExit});
            // 
            // AppMenuExit
            // 
            this.AppMenuExit.Index = 0;
            this.AppMenuExit.Text = "退出WorkLog(&X)";
            this.AppMenuExit.Click += new System.EventHandler(this.AppMenuExit_Click);
            // 
            // TaskTimer
            // 
            this.TaskTimer.Enabled = true;
            this.TaskTimer.Interval = 250D;
            this.TaskTimer.SynchronizingObject = this;
            this.TaskTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.TaskTimer_Elapsed);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // FrmWorkLogMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(872, 604);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.LogToolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(880, 660);
            this.Menu = this.mainMenu;
            this.Name = "FrmWorkLogMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日志管理 WorkLog ";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmWorkLogMain_Closing);
            this.Load += new System.EventHandler(this.frmWorkLogMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelTask.ResumeLayout(false);
            this.tab_Task.ResumeLayout(false);
            this.tp_List.ResumeLayout(false);
            this.tp_Tree.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.tab_taskSub.ResumeLayout(false);
            this.tp_Content.ResumeLayout(false);
            this.pnl_Option.ResumeLayout(false);
            this.tp_SubDataGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_TaskSub)).EndInit();
            this.gb_Option.ResumeLayout(false);
            this.grpOption.ResumeLayout(false);
            this.grpOption.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trbTaskPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaskTimer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Placeholder caption shown in red for an untitled task; IsInvalid treats it as empty, and
        /// the caption box clears it on Enter and restores it on Leave when left blank.
        /// </summary>
        private const string strCaption = "新工作日志,请输入标题!";

		public FrmWorkLogMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		/// <summary>
		/// Main 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static private void Main() 
		{
			// The message loop keeps running while the form is hidden, because closing the window
			// is cancelled; only the exit menu items end the process.
			Application.Run(new FrmWorkLogMain());
		}

        #region Private members
		/// <summary>
		/// Shared notion of "now": set once at construction, then refreshed on every timer tick by
		/// TimingAlarm, and read by the form-filling, validation and reminder-list code.
		/// </summary>
		private DateTime m_Now = DateTime.Now;
		/// <summary>
		/// Starts at DateTime.MinValue, so the first chime's three-second gap check passes.
		/// </summary>
		private DateTime m_ChimeTime;  //上次报时的时间
		private OfficeMenus OfficeMenu = new OfficeMenus();
        /// <summary>
        /// The detail rows of the bound task; GetTaskSub replaces this set, its view and its
        /// binding manager together each time a task is bound.
        /// </summary>
        private System.Data.DataSet ds_TaskSub;
        private System.Data.DataView dv_TaskSub;
        private BindingManagerBase bm_TaskSub;
		/// <summary>
		/// The task last bound into the editor; export reads caption, date and resource from it.
		/// </summary>
		private TaskInfo m_Task;
		/// <summary>
		/// Reminders still due; InitWorkList adds to it, SetAlarm removes dismissed ones, and the
		/// timer handler only checks it when it is non-empty.
		/// </summary>
		private IList <TaskInfo> TaskAlarmList = new List<TaskInfo>();

        /// <summary>
        /// Fills the defaults of a new task, and is meant to run after ClearTaskInfo: record date
        /// becomes midnight of the cached day, type 1 is selected, and the planned finish date is
        /// the calendar's selected day.
        /// </summary>
        private void AddNewTask()
        {
            txtCaption.ForeColor = Color.Black;
            txtDate.Text = m_Now.Date.ToString();
            cmbTaskType.SelectedValue = 1;
            dtpReckonDate.Value = monthcal.SelectionStart;
        }

        /// <summary>
        /// Registers each menu and context-menu item with an index into MenuImageList, then Start
        /// hands the form to OfficeMenus; every AddPicture call comes before Start.
        /// </summary>
        private void BindOfficeMenu()
        {
            OfficeMenu.ImageList = MenuImageList;
            OfficeMenu.AddPicture(this.miFileNew, 0);
            OfficeMenu.AddPicture(this.miFileOpen, 1);
            OfficeMenu.AddPicture(this.miFileSave , 2);
            OfficeMenu.AddPicture(this.miFileExit, 11);
            OfficeMenu.AddPicture(this.miEditUndo, 3);
            OfficeMenu.AddPicture(this.miEditRedo, 4);
            OfficeMenu.AddPicture(this.miEditCopy, 5);
            OfficeMenu.AddPicture(this.miEditCut, 6);            
            OfficeMenu.AddPicture(this.miEditPaste, 7);
            OfficeMenu.AddPicture(this.miEditAll, 12);
            OfficeMenu.AddPicture(this.miToolOption, 10);
            OfficeMenu.AddPicture(this.miHelpAbout, 13);

            OfficeMenu.AddPicture(this.mi_Export, 14);
            OfficeMenu.AddPicture(this.mi_Import, 15);
          
            OfficeMenu.AddPicture(this.TaskMenuNew, 0);
            OfficeMenu.AddPicture(this.EditMenuUndo, 4);
            OfficeMenu.AddPicture(this.EditMenuCopy, 5);
            OfficeMenu.AddPicture(this.EditMenuCut, 6);
            OfficeMenu.AddPicture(this.EditMenuPaste, 7);
            
            OfficeMenu.Start(this);
        }

        /// <summary>
        /// Binds the task-type combo to the TaskType table, showing TypeName and using TypeNO as
        /// SelectedValue; a null data set leaves the combo unbound. It runs before InitForm so that
        /// later SelectedValue assignments find a data source.
        /// </summary>
        private void BindData()
        {
            ITaskType ict = new TaskType();
            DataSet ds = ict.GetTaskTypes();
            if (ds == null)
            {
                return;
            }
            DataTable dt = ds.Tables["TaskType"];
            this.cmbTaskType.DataSource = dt;
            this.cmbTaskType.DisplayMember = "TypeName";
            this.cmbTaskType.ValueMember = "TypeNO";
        }

		/// <summary>
		/// Resets every editor control to the blank state; the task number "0" marks the task as
		/// unsaved, which makes SaveTask insert instead of update.
		/// </summary>
		private void ClearTaskInfo()
		{
			lbltaskNO.Text ="0";
			txtCaption.Text = strCaption  ;
			txtCaption.ForeColor = Color.Red ;
			// Full date and time here; AddNewTask, when it follows, overwrites this with midnight
			// of the same day.
			txtDate.Text = m_Now.ToString() ;
			rchContent.Text ="";
			txtTaskPercent.Text = "0";
			cmbTaskType.SelectedValue =1 ;
			txtRes.Text = "";
			dtpReckonDate.Value = monthcal.SelectionStart;
			txtCompleteDate.Text ="";
			chkAlarm.Checked = false;
			chkDay.Checked =false;
			chkWeek.Checked = false;
			chkMonth.Checked = false;
		}

		private int ComputerAddNum()
		{
			return 1;
		}

		private string AddSplitLine(string p_str)
		{
			int Max_Length = 80; //每行最大Max_Length个字节
			StringBuilder SB = new StringBuilder();
			SB.Append("\n");
            if (p_str.Length > 0)
			{
				int SplitLens = (Max_Length - p_str.Length) / 2;
				SB.Append('=', SplitLens);
				SB.Append(p_str);
				SB.Append('=', SplitLens);
			}
			SB.Append("\n");
			return SB.ToString();
        }

        private string GetTaskContent(string p_str)
        {
            StringBuilder sb = new StringBuilder();
            if (p_str.Length > 0)
            {
                sb.Append(p_str);
                sb.Append(AddSplitLine(""));
            }
            if (dv_TaskSub == null || dv_TaskSub.Count == 0)
            {
                return sb.ToString();
            }
            foreach (DataRowView drv in dv_TaskSub)
            {
                sb.Append("\n");
                sb.Append(AddSplitLine(drv["TaskSubDate"].ToString()));
                sb.Append("用时：" + drv["TaskSpanTime"].ToString() + "分钟");
                sb.Append("\n");
                sb.Append(drv["TaskSubCaption"].ToString());
                sb.Append("\n  ");
                sb.Append(drv["TaskSubContent"].ToString());
                sb.Append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Loads the detail rows of one task into the grid; task number 0 gives the empty set used
        /// for a new task. AllowNew is turned off so the grid shows no blank append row, and
        /// btn_Add_Click turns it on only while adding. The returned value is not used by the shown
        /// callers.
        /// </summary>
        private bool GetTaskSub(int _TaskNO)
        {
            ITaskSub its = new TaskSub();
            ds_TaskSub = its.GetTaskSub(_TaskNO);
            dv_TaskSub = ds_TaskSub.Tables[0].DefaultView;
            dg_TaskSub.SetDataBinding(dv_TaskSub, null);
            dv_TaskSub.AllowNew = false;
            bm_TaskSub = this.BindingContext[dv_TaskSub];
            return true;
        }

		/// <summary>
		/// Picks an imgTask index from task type, percent and planned finish date, in three
		/// parallel tables: unfinished and due on or after the calendar's selected day, unfinished
		/// and already past it, and finished (percent exactly 100). For example type 2 gives 4, 5
		/// or 6 across those states, while types 9, 10, 99 and any unlisted type give the same
		/// index in every state.
		/// </summary>
		private int GetIco(int _NO,float _fltPercent,DateTime _dt)
		{
			int Getint =0;
			if (_fltPercent != 100)
			{
				if (_dt.Date >= monthcal.SelectionStart.Date)
				{
					switch(_NO)
					{
						case 1:  //普通任务
							Getint = 0;
							break;
						case 2://紧急任务
							Getint = 4;
							break;
						case 3:
						case 4:
						case 5:
						case 6:
							Getint = 8;  //大学任务
							break;
						case 7:
							Getint = 10; //工作任务
							break;
						case 8:
							Getint = 13;
							break;
						case 10:
							Getint = 18;
							break;
						case 9://资料
							Getint = 17;
							break;
						case 99:
							Getint = 19;
							break;
						default:
							Getint = 20;
							break;
					}
				}
				else  //违期了
				{
					switch(_NO)
					{
						case 1:  //普通任务
							Getint = 1;
							break;
						case 2://紧急任务
							Getint = 5;
							break;
						case 3:
						case 4:
						case 5:
						case 6:
							Getint = 8;  //大学任务
							break;
						case 7:
							Getint = 11; //工作任务
							break;
						case 8:
							Getint = 14;
							break;
						case 10:
							Getint = 18;
							break;
						case 9://资料
							Getint = 17;
							break;
						case 99:
							Getint = 19;
							break;
						default:
							Getint = 20;
							break;
					}
				}
			}
			else //已经完成的了
			{
				switch(_NO)
				{
					case 1:  //普通任务
						Getint = 2;
						break;
					case 2://紧急任务
						Getint = 6;
						break;
					case 3:
					case 4:
					case 5:
					case 6:
						Getint = 9;  //大学任务
						break;
					case 7:
						Getint = 12; //工作任务
						break;
					case 8:
						Getint = 15;
						break;
					case 10:
						Getint = 18;
						break;
					case 9://资料
						Getint = 17;
						break;
					case 99:
						Getint = 19;
						break;
					default:
						Getint = 20;
						break;
				}
			}
			return Getint;
		}

		/// <summary>
		/// Renders a flag as "T" or an empty cell for the list view's alarm, day, week and month
		/// columns.
		/// </summary>
		private string IsTrue(bool _bool)
		{
			if (_bool)
			{
				return "T";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the message for the first failing check, or the sentinel "y" when all pass;
		/// callers compare against "y". An empty content box also switches to the content tab and
		/// focuses it. With the alarm on, the reminder time must parse and must lie after m_Now
		/// unless the percent text is exactly "100".
		/// </summary>
		private string IsInvalid()
		{
            if (txtCaption.Text == strCaption || txtCaption.Text.Length <= 0)
            {
                return "标题不能为空,请输入!";
            }
            if (txtCaption.TextLength > 100)
            {
                return "标题内容不能大于100个字节";
            }
            if (this.cmbTaskType.Text.Length <= 0)
            {
                return "请选择任务类别!";
            }
            if (rchContent.TextLength <= 0)
            {
                tab_taskSub.SelectedTab = tp_Content;
                rchContent.Focus();
                return "请输入任务内容!";
            }
            if (this.chkAlarm.Checked)
            {
                try
                {
                    DateTime dto = DateTime.Parse(txtCompleteDate.Text);
                    int CompareTo = m_Now.CompareTo(dto);
                    if (CompareTo >= 0 && this.txtTaskPercent.Text != "100")
                    {
                        return "提醒时间不能小于当前时间！";
                    }
                }
                catch
                {
                    return "请输入有效提醒时间,格式['2005-08-06 13:21:00']!";
                }
            }
            return "y";
        }

        /// <summary>
        /// The fixed date parsed here stands for "no completion date" and is shown as an empty
        /// string; any other value is shown in full.
        /// </summary>
        private string IsInvalid(DateTime _Dt)
        {
            if (_Dt.Date == DateTime.Parse("2001-01-01"))
            {
                return "";
            }
            return _Dt.ToString();
        }

		/// <summary>
		/// Builds a TaskInfo from the editor and inserts it when the task number is 0 or less,
		/// otherwise updates it. TaskDate is the calendar's selected day, not the record date, and
		/// content is stored through SaveContent using a name of record date plus caption. Percent
		/// is stored as a fraction: "80" becomes 0.8.
		/// </summary>
		private void SaveTask()
		{	
			
			TaskInfo ti = new TaskInfo();
			ti.TaskNo = int.Parse(lbltaskNO.Text);			
			ti.TaskDate = monthcal.SelectionStart;
			ti.Date = DateTime.Parse(txtDate.Text);
			ti.TaskCaption = txtCaption.Text;
            ti.TaskContent = SaveContent(ti.Date.ToString("yyyyMMdd") + ti.TaskCaption + ".rtf");
            // SaveContent returns an empty string on failure, so nothing is written in that case.
            if (ti.TaskContent.Length == 0)
            {
                return;
            }
			ti.TaskPercent = (float.Parse(this.txtTaskPercent.Text) / 100);
			ti.TaskType = int.Parse(this.cmbTaskType.SelectedValue.ToString())  ;
			ti.Res = txtRes.Text  ;
			ti.TaskReckonDate = this.dtpReckonDate.Value;
			if (this.txtCompleteDate.Text.Length > 0)
			{            
				ti.TaskCompleteDate = DateTime.Parse(this.txtCompleteDate.Text)  ;
			}
			ti.IsAlarm = this.chkAlarm.Checked  ;
			ti.IsDay = this.chkDay.Checked  ;
			ti.IsWeek = this.chkWeek.Checked  ;
			ti.IsMonth = this.chkMonth.Checked  ;
			// Validation by the TaskInfo itself; a true result aborts the save with a generic
			// message.
			if (ti.IsInvalid())
			{
				MessageBox.Show("请检查你的输入");	
				return;
			}
			if (ti.TaskNo <= 0)
			{
				ITask ist = new Task();
				int Retint= ist.AddTask(ti);
				if(Retint <= 0)
				{
					MessageBox.Show("增加错误，请检查!");					
					return;
				}
			}
			else
			{
				ITask ist = new Task();
				bool Retbool = ist.UpdateTask(ti);
				if (!Retbool)
				{
					MessageBox.Show("更新错误，请检查!");
				}
			}
		}

		private IList <DateTime> GetAllTaskDate()
		{
			ITask ist = new Task();
			return ist.GetDates();
		}

		private IList <TaskInfo> GetTasksByDay(DateTime _dt)
		{
			ITask ist = new Task();			
			return ist.GetTasksByDay(_dt);
        }

        /// <summary>
        /// Loads the chime from Sound\chimes.wav under the current directory; if loading fails,
        /// only a message is shown, and SoundPlay later plays nothing because the load never
        /// completed.
        /// </summary>
        private void InitMedia()
        {
            try
            {
                soundPlayer = new SoundPlayer(Path.Combine("Sound", "chimes.wav"));
                soundPlayer.Load();
            }
            catch
            {
                MessageBox.Show("未找到声音文件");
            }
        }

		/// <summary>
		/// Bolds on the calendar only the task dates in the month and year of m_Now. The 31-slot
		/// array assumes at most one entry per day of that month; slots left unfilled keep the
		/// default DateTime value. Any failure is rethrown as a plain Exception carrying only the
		/// message.
		/// </summary>
		private void InitMonthCal(IList <DateTime> _DateList)
		{
			try
			{
				DateTime [] tmpDateTimes = new DateTime[31];  //每个月最多只能是31天
				int tmpindex = 0;
                foreach (DateTime dt in _DateList)
                {
                    if (dt.Month == m_Now.Month && dt.Year == m_Now.Year)
                    {
                        tmpDateTimes[tmpindex++] = dt;
                    }
				}
				monthcal.BoldedDates = tmpDateTimes;
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		/// <summary>
		/// Builds the year/month/day tree in one pass, adding a node whenever the year, month or
		/// day differs from the previous date, so the list must arrive grouped by date. For example
		/// three dates on the 5th and 9th of one month and the 1st of the next give one year node,
		/// two month nodes and three day nodes. An empty list returns before Clear, leaving the
		/// existing tree in place.
		/// </summary>
		private void InitDateForWorkTree(IList <DateTime> _DateList)
		{
			int Year =0;
			int Month = 0;
			int Day = 0;
			TreeNode YearNode = null;
			TreeNode MonthNode = null;
			TreeNode DayNode = null;
            if (_DateList.Count == 0)
            {
                return;
            }
            trTask.Nodes.Clear();
            trTask.BeginUpdate();
			foreach (DateTime dt in _DateList)
			{
                //year
                if (Year != dt.Year)
				{
					Year = dt.Year;
					// Resetting the lower levels ensures the same month or day number under a new
					// parent still gets its own node.
					Month = 0;
					YearNode = new TreeNode(Year.ToString() + "年");
                    // Node names are the plain numbers, which InitTaskForWorkTree searches for
                    // with Nodes.Find.
                    YearNode.Name = Year.ToString();
					trTask.Nodes.Add(YearNode);
				}
				//Month
                if (Month != dt.Month)
				{
					Month = dt.Month;
					Day = 0;
					MonthNode = new TreeNode(Month.ToString() + "月");
                    MonthNode.Name = Month.ToString();
					YearNode.Nodes.Add(MonthNode);
				}
                if (Day != dt.Day)
				{
					Day = dt.Day;
					DayNode = new TreeNode(Day.ToString() + "日");
                    DayNode.Name = Day.ToString();
					// The day's DateTime is the tag that marks a node as a day; trTask_AfterSelect
					// and InitTaskForWorkTree both test for it.
					DayNode.Tag =dt;
					MonthNode.Nodes.Add(DayNode);
				}
			}
            trTask.EndUpdate();
        }       

		/// <summary>
		/// Replaces the children of the day node for _dt with the tasks whose TaskDate equals _dt,
		/// then collapses the rest of the tree and expands year, month and day. Nothing happens if
		/// no day node matches.
		/// </summary>
		private void InitTaskForWorkTree(IList <TaskInfo> _TaskList,DateTime _dt)
		{
			TreeNode Newnode = null;
			TreeNode DaNode = null;
            // Searching the whole tree by day number also returns month nodes and task nodes with
            // the same name, for example "5" for May and for the 5th; the loop below keeps only
            // the node whose DateTime tag equals _dt exactly, time of day included.
            TreeNode [] Ns = trTask.Nodes.Find(_dt.Day.ToString() ,true);
            trTask.CollapseAll();
            foreach (TreeNode tn in Ns)
            {
                if (tn.Tag is DateTime && (DateTime)tn.Tag == _dt)
                {
		            DaNode = tn;
                    break;
                }
            }
            if(DaNode == null)
            {
                return;
            }
            trTask.BeginUpdate();
			DaNode.Nodes.Clear();
			foreach (TaskInfo ti in _TaskList)
			{
				if (ti.TaskDate == _dt)
				{
                    Newnode = new TreeNode(ti.TaskCaption + " [" + ti.TaskPercent + "%]");
                    Newnode.Name = ti.TaskNo.ToString();
					Newnode.ImageIndex = GetIco(ti.TaskType,ti.TaskPercent,ti.TaskReckonDate);
					Newnode.Tag=ti;
					DaNode.Nodes.Add(Newnode);
				}
			}
            DaNode.Parent.Parent.Expand();
            DaNode.Parent.Expand();
            DaNode.Expand();
	    	trTask.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the list view rows in column order: number, caption, percent, type name,
		/// completion date, then the four flags. An empty list returns before clearing, so the
		/// previous rows stay. Alarmed tasks whose time is still after m_Now are queued for
		/// reminders.
		/// </summary>
		private void InitWorkList(IList <TaskInfo> _TaskList)
		{
			if(_TaskList.Count ==0)
			{
				return;
			}
			ltvTask.Items.Clear();  //清除原来的数据 
			foreach (TaskInfo ti in _TaskList)
			{
                ListViewItem LtvTask = new ListViewItem(ti.TaskNo.ToString());
                LtvTask.SubItems.Add(ti.TaskCaption);
                LtvTask.SubItems.Add(ti.TaskPercent + "%");
                LtvTask.SubItems.Add(ti.TaskTypeName);
                LtvTask.SubItems.Add(IsInvalid(ti.TaskCompleteDate));
                LtvTask.SubItems.Add(IsTrue(ti.IsAlarm));
                LtvTask.SubItems.Add(IsTrue(ti.IsDay));
                LtvTask.SubItems.Add(IsTrue(ti.IsWeek));
                LtvTask.SubItems.Add(IsTrue(ti.IsMonth));
                LtvTask.ImageIndex = GetIco(ti.TaskType, ti.TaskPercent, ti.TaskReckonDate);
                LtvTask.Tag = ti;
				ltvTask.Items.Add(LtvTask);
				if (ti.IsAlarm)
				{
					if(m_Now.CompareTo(ti.TaskCompleteDate) < 0)
					{
						((List<TaskInfo>)TaskAlarmList).RemoveAll(delegate(TaskInfo tai) { return tai.TaskNo == ti.TaskNo; }); //重新载入时换掉同一任务原来的提醒
						TaskAlarmList.Add(ti);
					}
				}
			}
        }

		/// <summary>
		/// Clears the editor first, so a null task leaves a blank form. Otherwise it records the
		/// task in m_Task, fills every control, loads content through LoadContent and reloads the
		/// detail grid for its task number. Errors are rethrown with only the message.
		/// </summary>
		private void BindTaskInfo(TaskInfo _Task)
		{
			ClearTaskInfo();
            try
            {
                if (_Task == null)
                {
                    return;
                }
                m_Task = _Task;
                lbltaskNO.Text = m_Task.TaskNo.ToString();
                txtCaption.Text = m_Task.TaskCaption;
                txtCaption.ForeColor = Color.Blue;
                txtDate.Text = m_Task.Date.ToString();
                txtTaskPercent.Text = m_Task.TaskPercent.ToString();
                cmbTaskType.SelectedValue = m_Task.TaskType;
                txtRes.Text = _Task.Res;
                dtpReckonDate.Value = m_Task.TaskReckonDate;
                chkAlarm.Checked = m_Task.IsAlarm;
                chkDay.Checked = m_Task.IsDay;
                chkWeek.Checked = m_Task.IsWeek;
                chkMonth.Checked = m_Task.IsMonth;
                txtCompleteDate.Text = IsInvalid(m_Task.TaskCompleteDate);
                LoadContent(m_Task.TaskContent);
                GetTaskSub(m_Task.TaskNo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

		/// <summary>
		/// Reloads everything for day _dt. With _flag true and at least one stored date, calendar
		/// bold days and the tree are rebuilt; otherwise the editor is reset. If the day has no
		/// tasks, the form shows a blank new task with an empty detail grid and an empty list; else
		/// the tree day, the list and the first task are filled in.
		/// </summary>
		private void InitForm(DateTime _dt,bool _flag)
		{			
			IList <DateTime> TaskDateList = GetAllTaskDate();
            if (_flag && TaskDateList.Count > 0)
            {
                InitMonthCal(TaskDateList);
                InitDateForWorkTree(TaskDateList); 
            }
            else
            {
                ClearTaskInfo();
                AddNewTask();
            }
			IList <TaskInfo> TaskList = GetTasksByDay(_dt);
            if (TaskList.Count <= 0)
            {
                ClearTaskInfo();
                AddNewTask();
                GetTaskSub(0);
                ltvTask.Items.Clear();
                return;
            }
            InitTaskForWorkTree(TaskList, _dt);
            InitWorkList(TaskList);			
			BindTaskInfo(TaskList[0]); //初始化的时候选择第一个
		}
        /// <summary>
        /// Swaps single quotes for the marker "&lt;@&gt;" before content is stored; UnReplaceString
        /// reverses it, so "it's" is stored as "it&lt;@&gt;s" and read back unchanged.
        /// </summary>
        private string ReplaceString(string p_str)
        {
            return p_str.Replace("'", "<@>");
        }

        private string UnReplaceString(string p_str)
        {
            return p_str.Replace("<@>", "'");
        }

        /// <summary>
        /// Content with embedded objects, such as pasted images, is written as an .rtf file under
        /// Data in the current directory, and the returned value is its relative path starting with
        /// a separator. Other content is returned as escaped RTF text, and any old file of that
        /// name is deleted. Any exception shows its message and returns an empty string.
        /// </summary>
        private string SaveContent(string p_FileName)
        {
            try
            {
                string Nowpath = Directory.GetCurrentDirectory();
                string DataDir = Path.DirectorySeparatorChar + "Data";
                if (!Directory.Exists(Nowpath + DataDir))
                {
                    Directory.CreateDirectory(Nowpath + DataDir);
                }
                string Tmppath = DataDir + Path.DirectorySeparatorChar + p_FileName;
                string rtfpath = Nowpath + Tmppath;
                // Selecting everything makes SelectionType describe the whole document;
                // SelectionType is a flags value whose ToString lists all set flags, so Contains
                // finds Object among them.
                rchContent.SelectAll();
                if (rchContent.SelectionType.ToString().Contains(RichTextBoxSelectionTypes.Object.ToString()))
                {
                    rchContent.SaveFile(rtfpath,RichTextBoxStreamType.RichText);
                    return Tmppath;
                }
                else
                {
                    if (File.Exists(rtfpath))
                    {
                        File.Delete(rtfpath);
                    }
                    return ReplaceString(rchContent.Rtf);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return "";
            }
        }

        /// <summary>
        /// Reads back what SaveContent produced: the value is first tried as a path appended to the
        /// current directory, which works because stored paths begin with a separator. Otherwise it
        /// is unescaped and set as RTF, and text that is not valid RTF, such as imported plain
        /// text, falls back to plain Text.
        /// </summary>
        private void LoadContent(string p_FileName)
        {
            string Nowpath = Directory.GetCurrentDirectory();
            if (File.Exists(Nowpath + p_FileName))
            {
                rchContent.LoadFile(Nowpath + p_FileName, RichTextBoxStreamType.RichText);
            }
            else
            {
                string Tmp = UnReplaceString(p_FileName);
                try
                {
                    rchContent.Rtf = Tmp;
                }
                catch
                {
                    rchContent.Text = Tmp;
                }
            }
        }

        /// <summary>
        /// PlaySync blocks the UI thread for each repetition; the load check stops playback
        /// entirely when the chime never loaded.
        /// </summary>
        private void SoundPlay(int p_Times)
        {
            for (int i = 0; i < p_Times && soundPlayer.IsLoadCompleted; i++)
            {
                soundPlayer.PlaySync();
            }
        }

        /// <summary>
        /// For each queued reminder whose time has passed, plays the chime ten times and asks
        /// whether to snooze. OK moves that task's reminder five minutes later in memory and binds
        /// it into the editor; Cancel removes it and leaves the loop at once, since the list being
        /// enumerated has changed.
        /// </summary>
        private void SetAlarm()
        {
            DialogResult dr;
            foreach (TaskInfo ti in TaskAlarmList)
            {
                if (DateTime.Now >= ti.TaskCompleteDate)
                {
                    SoundPlay(10);
                    dr = MessageBox.Show("[" + ti.TaskTypeName + "] " + ti.TaskCaption + ",是否5分钟后再提示?", "任务提醒 -- WorkLog", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dr == DialogResult.OK)
                    {
                        ti.TaskCompleteDate = ti.TaskCompleteDate.AddMinutes(5);
                        BindTaskInfo(ti);
                    }
                    else
                    {
                        TaskAlarmList.Remove(ti);
                        break;
                    }
                }
                if (TaskAlarmList.Count <= 0)
                {
                    TaskTimer.Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Chimes once at minute 0 and minute 3 of each hour, playing the sound as many times as
        /// the hour: at 14:00:01 it plays 14 times, at midnight none. Ticks every 250 ms can land
        /// several times inside seconds 0 to 2, so the three-second gap since m_ChimeTime limits
        /// each chime to one.
        /// </summary>
        private void TimingAlarm()
        {
            m_Now = DateTime.Now;
            if (m_Now.Minute == 0 || m_Now.Minute == 3)
            {
                if (m_Now.Second < 3 && m_Now.Subtract(m_ChimeTime).TotalSeconds >= 3)
                {
                    m_ChimeTime = m_Now;  //同一报时只响一次
                    SoundPlay(m_Now.Hour);
                }
            }
        }
        #endregion
        #region events
        /// <summary>
        /// Order matters: the sound and menu icons are set up, the type combo is bound before
        /// InitForm sets SelectedValue, and the form then loads today's tasks with the calendar and
        /// tree rebuilt.
        /// </summary>
        private void frmWorkLogMain_Load(object sender, System.EventArgs e)
		{
            InitMedia();
            BindOfficeMenu();
			BindData();					
			InitForm(m_Now.Date,true);			
		}

		/// <summary>
		/// Shared by the percent box and the completion-date box. It parses the percent and moves
		/// the track bar; at 100 it stamps the completion date with m_Now. Non-numbers, and values
		/// outside 0 to 100 that the TrackBar rejects, reset the text to "0", which fires this
		/// handler again and succeeds.
		/// </summary>
		private void txtTaskComplete_TextChanged(object sender, System.EventArgs e)
		{
            int tmpint = 0;
            try
            {
                tmpint = int.Parse(this.txtTaskPercent.Text);
                
                this.trbTaskPercent.Value = tmpint;
                if (tmpint == 100)
                {
                    txtCompleteDate.Text = m_Now.ToString();
                }
            }
            catch
            {
                this.txtTaskPercent.Text = "0";
                MessageBox.Show("请输入[0~100]的整数，谢谢！", "警告");
            }
        }

		/// <summary>
		/// Setting the text here also fires the TextChanged handler. At 100 the label switches to
		/// actual completion time; below 100 the date box holds m_Now as a reminder time when the
		/// alarm is on, and is cleared otherwise.
		/// </summary>
		private void trbTaskPercent_Scroll(object sender, System.EventArgs e)
		{
            this.txtTaskPercent.Text = trbTaskPercent.Value.ToString();
            if (this.txtTaskPercent.Text == "100")
            {
                lblCompleteDate.Text = "实际完成时间：";
                txtCompleteDate.Text = m_Now.ToString();
                return;
            }
            if (this.chkAlarm.Checked)
            {
                lblCompleteDate.Text = "提醒时间：";
                txtCompleteDate.Text = m_Now.ToString();
            }
            else
            {
                lblCompleteDate.Text = "实际完成时间：";
                txtCompleteDate.Text = "";
            }
        }

		/// <summary>
		/// The button's Tag string selects the action; the Tags are set to "0" through "8" in
		/// InitializeComponent.
		/// </summary>
		private void LogToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch(int.Parse(e.Button.Tag.ToString()))
			{                              
				case 0:   //New Task
					ClearTaskInfo();
                    AddNewTask();
					break;
				case 1: //Open Task
					ClearTaskInfo();
					InitForm(this.monthcal.SelectionStart,false);
					break;
				case 2:	 //Save task
					string tmpstr = IsInvalid();
                    if (tmpstr != "y")
                    {
                        MessageBox.Show(tmpstr, "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        SaveTask();
                        // Saves the detail rows after the task, then reloads with the calendar and
                        // tree rebuilt so a newly dated task appears.
                        btn_Save_Click(null, null);
                        InitForm(this.monthcal.SelectionStart,true);
                    }
					break;
                case 3: //SelectAllData
                    FrmAllTask frmAll = new FrmAllTask();
                    frmAll.ShowDialog();
                    break;
				case 4: //Copy
					miEditCopy_Click(this,new System.EventArgs());
					break;
				case 5:	//Cut
					miEditCut_Click(this,new System.EventArgs());
					break;
				case 6:	//Paste
					miEditPaste_Click(this,new System.EventArgs());
					break;
                case 7:
                    mi_Export_Click(this, null);
                    break;
                case 8:
                    mi_Import_Click(this, null);
                    break;
			}
		}

		private void ltvTask_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    MessageBox.Show("Hello ElmeTro");	
		}

		/// <summary>
		/// Also used by the list's context menu; the detail grid is reloaded with task 0 so it
		/// shows no rows of the previous task.
		/// </summary>
		private void miFileNew_Click(object sender, System.EventArgs e)
        {
            ClearTaskInfo();
            AddNewTask();
            GetTaskSub(0);
		}

		private void miFileOpen_Click(object sender, System.EventArgs e)
		{
			ClearTaskInfo();
			InitForm(this.monthcal.SelectionStart,false);			
		}		

		/// <summary>
		/// Unlike the toolbar save, this does not reload the form, so the list and tree keep their
		/// old values until the next reload.
		/// </summary>
		private void miFileSave_Click(object sender, System.EventArgs e)
		{
          string tmpstr = IsInvalid();
          if (tmpstr != "y")
          {
              MessageBox.Show(tmpstr, "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return;
          }
		  SaveTask();
          btn_Save_Click(this, e);
		}

		private void miHelpAbout_Click(object sender, System.EventArgs e)
		{
			FrmAbout Fta = new FrmAbout();
			Fta.Show();				
		}

		private void miToolOption_Click(object sender, System.EventArgs e)
		{
			FrmSetting Fts = new FrmSetting();
			Fts.Show();
		}

		/// <summary>
		/// Removing the Closing handler first lets Application.Exit close the form instead of
		/// having the close cancelled and the window hidden.
		/// </summary>
		private void AppMenuExit_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;
			dr = MessageBox.Show("如果现在退出，有些任务将无法执行，是否退出？","WorkLog 1.0 -- ElmeTro",MessageBoxButtons.OKCancel,System.Windows.Forms.MessageBoxIcon.Question);
			if (dr == DialogResult.OK)
			{
				this.Closing -= new System.ComponentModel.CancelEventHandler(this.frmWorkLogMain_Closing);
				Application.Exit();
			}
        }

        /// <summary>
        /// Acts on whichever control has focus, passing it to OperateDate; the paste and cut
        /// handlers below follow the same pattern.
        /// </summary>
        private void miEditCopy_Click(object sender, System.EventArgs e)
        {
            object srcControl =  this.ActiveControl;
            OperateDate EdtDate = new OperateDate();
            EdtDate.CopyData(srcControl);
        }

        private void miEditPaste_Click(object sender, System.EventArgs e)
        {
            object srcControl = this.ActiveControl;
            OperateDate EdtDate = new OperateDate();
            EdtDate.PasteData(srcControl);
        }

        private void miEditCut_Click(object sender, System.EventArgs e)
        {
            object srcControl = this.ActiveControl;
            OperateDate EdtDate = new OperateDate();
            EdtDate.CutData(srcControl);
        }

        /// <summary>
        /// Writes the bound task to Export\&lt;caption&gt;&lt;yyyyMMdd&gt;.txt under the current
        /// directory: caption, date, resource, a blank line, the plain content text and another
        /// blank line. This is the line layout mi_Import_Click reads back. Nothing happens before
        /// any task has been bound.
        /// </summary>
        private void mi_Export_Click(object sender, System.EventArgs e)
        {
            if (this.m_Task == null)
            {
                return;
            }
            Directory.CreateDirectory("Export");
            string Fpath = "Export" + Path.DirectorySeparatorChar + this.m_Task.TaskCaption+this.m_Task.TaskDate.ToString("yyyyMMdd")+".txt";
            StreamWriter sw= File.CreateText(Fpath);
            sw.WriteLine(this.m_Task.TaskCaption);
            sw.WriteLine(this.m_Task.TaskDate.ToString("yyyy-MM-dd"));
            sw.WriteLine(this.m_Task.Res);
            sw.WriteLine();
            sw.WriteLine(this.rchContent.Text);
            sw.WriteLine();
            sw.Close();
            MessageBox.Show("操作成功,文件保存至\n" + Fpath);
        }

        /// <summary>
        /// Reads a text file in the system's default encoding: line one caption, line two a
        /// parseable date, line three resource, the rest content. The result is only bound into the
        /// editor with type 1 and current dates; it is stored when the user saves. A parse or read
        /// failure shows the expected format, and the reader is closed in every case.
        /// </summary>
        private void mi_Import_Click(object sender, System.EventArgs e)
        {
            string strFilePath = "";
            StreamReader srTmp = null;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.DefaultExt = "txt" ;
            openFileDialog1.Filter = "Text files (*.txt)|*.txt";
            try
            {                
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strFilePath = openFileDialog1.FileName;
                    srTmp = new StreamReader(strFilePath,System.Text.Encoding.Default);
                    AddNewTask();             
                    TaskInfo ti = new TaskInfo();                    
                    ti.TaskCaption = srTmp.ReadLine();  //标题
                    string tmpstr = srTmp.ReadLine();
                    ti.TaskDate = DateTime.Parse(tmpstr);
                    ti.Res = srTmp.ReadLine();
                    ti.TaskContent = srTmp.ReadToEnd();
                    ti.TaskType = 1;
                    ti.Date = DateTime.Now;
                    ti.TaskReckonDate = DateTime.Now;
                    BindTaskInfo(ti);
                }
            }
            catch
            {
                MessageBox.Show("操作失败,请检查! 出错原因如下:\n\t1、文件格式不对\n\t2、文件不存在\n\n文件格式：\n\t第一行为[任务标题]\n\t第二行为[任务日期]\n\t第三行为[任务资源]\n\t第四行为[任务内容]");                
            }
            finally
            {
                if (srTmp != null)
                {
                    srTmp.Close();
                }
            }
        }

		/// <summary>
		/// Uses the first selected row; each row's Tag holds the TaskInfo that InitWorkList created
		/// for it.
		/// </summary>
		private void ltvTask_ItemActivate(object sender, System.EventArgs e)
		{
            ListView LstV = (ListView)sender;
            ListViewItem item = LstV.SelectedItems[0];
			if (item.Tag is TaskInfo)
			{
				this.BindTaskInfo((TaskInfo)item.Tag);
			}		
		}

		/// <summary>
		/// Reloads the chosen day without rebuilding the calendar or tree.
		/// </summary>
		private void monthcal_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			this.InitForm(e.Start,false);
		}

		/// <summary>
		/// Has no effect once the percent reads "100". Otherwise switching the alarm on enables the
		/// date box and prefills m_Now, and switching it off disables and clears it.
		/// </summary>
		private void chkAlarm_CheckedChanged(object sender, System.EventArgs e)
		{
            if (txtTaskPercent.Text.Trim() != "100")
            {
                if (chkAlarm.Checked)
                {
                    lblCompleteDate.Text = "提配时间：";
                    lblCompleteDate.ForeColor = Color.Blue;
                    this.txtCompleteDate.Enabled = true;
                    this.txtCompleteDate.Text = m_Now.ToString();
                }
                else
                {
                    lblCompleteDate.Text = "实际完成时间";
                    lblCompleteDate.ForeColor = Color.Black;
                    this.txtCompleteDate.Enabled = false;
                    txtCompleteDate.Text = "";
                }

            }
		}

        private void notifyTask_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                this.Visible= false;
            }
            else
            {
                this.ShowInTaskbar = true;
                this.Visible = true;
                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Cancelling the close and hiding the window keeps the process, timer and tray icon alive;
        /// double-clicking the tray icon shows it again.
        /// </summary>
        private void frmWorkLogMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Visible = false;
        }

        /// <summary>
        /// The timer is stopped while this runs, because PlaySync and modal message boxes can take
        /// far longer than the 250 ms interval; it is restarted at the end. Exceptions are rethrown
        /// with only the message, which skips the restart.
        /// </summary>
        private void TaskTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;
            try
            {
                TimingAlarm();
                if (TaskAlarmList != null && TaskAlarmList.Count > 0)
                {
                    SetAlarm();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            TaskTimer.Enabled = true;
        }

        private void txtCaption_Enter(object sender, System.EventArgs e)
        {
            if (strCaption == this.txtCaption.Text)
            {
                txtCaption.Text = "";
            }
        }

        private void txtCaption_Leave(object sender, System.EventArgs e)
        {
            if (txtCaption.TextLength <= 0)
            {
                txtCaption.Text = strCaption;
            }
        }

        /// <summary>
        /// Enables AllowNew only around AddNew, so the grid never shows its own append row. The new
        /// row takes the task number shown in the label, zero minutes and the current time, and
        /// EndEdit commits it to the table as an added row that btn_Save_Click later sends.
        /// </summary>
        private void btn_Add_Click(object sender, System.EventArgs e)
        {
            dv_TaskSub.AllowNew = true;
            bm_TaskSub.AddNew();
            DataRowView drv = (DataRowView)bm_TaskSub.Current;
            drv["TaskNO"] = this.lbltaskNO.Text;
            drv["TaskSpanTime"] = 0;
            drv["TaskSubDate"] = DateTime.Now;
            drv.EndEdit();
            dv_TaskSub.AllowNew = false;
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            // Reverts every unsaved added, edited or deleted detail row of the current task.
            ds_TaskSub.RejectChanges();
            dv_TaskSub.AllowNew = false;
        }

        /// <summary>
        /// EndCurrentEdit pushes a cell still being edited into the table before HasChanges is
        /// checked. Only the changed rows go to UpdateTaskSub, and AcceptChanges then marks them
        /// unchanged so the next save does not send them again. Errors are shown, not rethrown.
        /// </summary>
        private void btn_Save_Click(object sender, System.EventArgs e)
        {
            try
            {
                bm_TaskSub.EndCurrentEdit();
                if (!ds_TaskSub.HasChanges())
                {
                    return;
                }
                ITaskSub its = new TaskSub();
                its.UpdateTaskSub(ds_TaskSub.GetChanges());
                ds_TaskSub.AcceptChanges();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Year and month nodes carry no tag and are ignored; task nodes bind their TaskInfo, and
        /// day nodes reload that day without rebuilding the tree.
        /// </summary>
        private void trTask_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }
            if (e.Node.Tag is TaskInfo)
            {
                TaskInfo ti = (TaskInfo)(e.Node.Tag);
                this.BindTaskInfo(ti);
            }
            
            if(e.Node.Tag is DateTime)
            {
                this.InitForm((DateTime)(e.Node.Tag), false);
            }
        }

        /// <summary>
        /// Inserts a picture by placing it on the clipboard and sending Ctrl+V to the focused
        /// content box; the embedded object then makes SaveContent store the content as a file. A
        /// file that cannot be read as an image shows a message.
        /// </summary>
        private void btn_Image_Click(object sender, System.EventArgs e)
        {
            Clipboard.Clear();
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.DefaultExt = "gif";
            openFileDialog1.Filter = "gif(*.gif)|*.gif|Jpeg(*.jpg)|*.jpg|Bmp(*.bmp)|*.bmp|*.*|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Clipboard.SetDataObject(Image.FromFile(openFileDialog1.FileName));
                    this.rchContent.Focus();
                    SendKeys.Send("^v");
                }
                catch
                {
                    MessageBox.Show("图片太大 ,请重新加载图片!");
                }
            }
        }

        private void btn_Font_Click(object sender, System.EventArgs e)
        {
            if (font_Dialog.ShowDialog() == DialogResult.OK)
            {
                this.rchContent.SelectionFont = font_Dialog.Font;
            }
        }

        /// <summary>
        /// Replaces the whole selection font with the form's font name and size in a single style,
        /// so setting bold also drops italic, underline and the current face. A mixed selection has
        /// a null SelectionFont and is made bold. Italic and underline below work the same way.
        /// </summary>
        private void btn_Bold_Click(object sender, System.EventArgs e)
        {
            if (rchContent.SelectionFont != null && rchContent.SelectionFont.Bold)
            {
                rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Regular);
            }
            else
            {
                rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold);
            }
        }

        private void btn_Italics_Click(object sender, System.EventArgs e)
        {
            if (rchContent.SelectionFont != null && rchContent.SelectionFont.Italic)
            {
                this.rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Regular);
            }
            else
            {
                this.rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Italic);
            }
        }

        private void btn_Underline_Click(object sender, System.EventArgs e)
        {
            if (rchContent.SelectionFont != null && rchContent.SelectionFont.Underline)
            {
                this.rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Regular);
            }
            else
            {
                this.rchContent.SelectionFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Underline);
            }
        }

        private void btn_Normal_Click(object sender, System.EventArgs e)
        {
            // Resets the selection to the same font the content box is given in
            // InitializeComponent.
            this.rchContent.SelectionFont = new Font("宋体", 10);
        }

        private void btn_AlignLeft_Click(object sender, System.EventArgs e)
        {
            this.rchContent.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void btn_AlignCenter_Click(object sender, System.EventArgs e)
        {
            rchContent.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void btn_AlignRight_Click(object sender, System.EventArgs e)
        {
            rchContent.SelectionAlignment = HorizontalAlignment.Right;
        }

        private void btn_Color_Click(object sender, System.EventArgs e)
        {
            if (color_Dialog.ShowDialog() == DialogResult.OK)
            {
                this.rchContent.SelectionColor = color_Dialog.Color;
            }
        }

        private void btn_insertorderedlist_Click(object sender, System.EventArgs e)
        {
            //给选中的各行加编号 "1. ", "2. ", ...
            int FirstLine = rchContent.GetLineFromCharIndex(rchContent.SelectionStart);
            // Covers every line touched by the selection; for a selection over three lines it
            // inserts "1. ", "2. " and "3. " at their starts. Inserting text without newlines does
            // not shift line numbers, so the loop's line indexes stay valid.
            int LastLine = rchContent.GetLineFromCharIndex(rchContent.SelectionStart + rchContent.SelectionLength);
            for (int i = FirstLine; i <= LastLine; i++)
            {
                rchContent.Select(rchContent.GetFirstCharIndexFromLine(i), 0);
                rchContent.SelectedText = (i - FirstLine + 1).ToString() + ". ";
            }
        }

        private void btn_insertunorderedlist_Click(object sender, System.EventArgs e)
        {
            // Toggles bullets for the selected paragraphs based on the current state of the
            // selection.
            this.rchContent.SelectionBullet = !this.rchContent.SelectionBullet;
        }

        #endregion

        private void btn_outdent_Click(object sender, System.EventArgs e)
        {
            //减少缩进，左移
            this.rchContent.SelectionIndent -= 8;
            // The indent moves 8 pixels left per click, with the hanging indent set to a fixed
            // value on each click; Indent below moves 8 pixels right.
            this.rchContent.SelectionHangingIndent = -16;
        }

        private void btn_Indent_Click(object sender, System.EventArgs e)
        {
            //增加缩进,右移 
            this.rchContent.SelectionIndent += 8;
            this.rchContent.SelectionHangingIndent = -18;
        }
	}
}
