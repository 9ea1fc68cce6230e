using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения детального справочника
	/// </summary>
	public class VocabDetail : Vocab
	{
		/// <summary>
		/// Набор данных детального справочника
		/// </summary>
		public DataSet DetVocDS;
		
		/// <summary>
		/// Текущая строка детального справочника
		/// </summary>
		public DataRow DetCurRow;

		/// <summary>
		/// Строка sql-выборки детального справочника
		/// </summary>
		public string DetSelectStr;

		/// <summary>
		/// Номер вставки в таблицу детального справочника
		/// </summary>
		public int DetInsNum;

		/// <summary>
		/// Номер обновления в таблице детального справочника
		/// </summary>
		public int DetUpdNum;

		/// <summary>
		/// Номер удаления из таблицы детального справочника
		/// </summary>
		public int DetDelNum;

		/// <summary>
		/// Имя таблицы детального справочника
		/// </summary>
		public string DetTblName;

		/// <summary>
		/// Ключевое поле детального справочника
		/// </summary>
		public string DetKeyField;

		/// <summary>
		/// Поле первичной таблицы
		/// </summary>
		public string MasterField;

		/// <summary>
		/// Поле детальной таблицы
		/// </summary>
		public string DetailField;

		/// <summary>
		/// Массив с названиями столбцов детальной таблицы
		/// </summary>
		public string[] DetFields;

		/// <summary>
		/// Признак режима только просмотра данных детального справочника
		/// </summary>
		public bool isDetReadOnly;

		/// <summary>
		/// Состояние детальной таблицы в процессе работы с таблицей
		/// </summary>
		private string _DetState = "VIEW";

		/// <summary>
		/// Возвращает или устанавливает состояние детальной таблицы в процессе работы с таблицей
		/// </summary>
		public string DetState 
		{
			// Every assignment also refreshes the detail toolbar, so a state change is enough to
			// update the buttons.
			set 
			{ 
				_DetState = value; 
				DetMenuRefresh(); 
			}
			get { return _DetState; }
		}

		/// <summary>
		/// Процесс ввода данных
		/// </summary>
		private bool isDetProcess;

		private System.ComponentModel.IContainer components;
		public SplitContainer spDetCont;
		public ToolStrip tsDet;
		public ToolStripButton btDetNew;
		public ToolStripButton btDetEdit;
		public ToolStripButton btDetPost;
		public ToolStripButton btDetCancel;
		public ComponentFactory.Krypton.Toolkit.KryptonDataGridView DetVocGrd;
		public ToolStripButton btDetDelete;
		public ToolStripButton btDetView;
		private ToolStripLabel lbText;
		
		/// <summary>
		/// Создает экземпляр детального справочника
		/// </summary>
		public VocabDetail()
		{
			InitializeComponent();
			SetLanguage();
		}

		/// <summary>
		/// Создает экземпляр детального справочника
		/// </summary>
		public VocabDetail(bool ReadOnly, bool Choose, bool DetReadOnly) : base(ReadOnly, Choose)
		{
			InitializeComponent();
			SetLang();
			isDetReadOnly = DetReadOnly;
			// The data set must exist before the RowEnter handler below is attached, because that
			// handler reloads detail rows into it.
			DetVocDS = new DataSet();
			((DataGridView)DetVocGrd).ReadOnly = DetReadOnly;

			((DataGridView)VocGrd).RowEnter += new DataGridViewCellEventHandler(VocGrd_RowEnter);
		}

		/// <summary>
		/// Меняет текст выбранного языка
		/// </summary>
		public void SetLanguage()
		{
			btNew.Text = CommonResource.btNew;
			btEdit.Text = CommonResource.btEdit;
			btPost.Text = CommonResource.btSave;
			btCancel.Text = CommonResource.btCancel;
			btDelete.Text = CommonResource.btDelete;
			btChoose.Text = CommonResource.btChoose;
			btClose.Text = CommonResource.btExit;

			btDetNew.ToolTipText = CommonResource.btDetNew;
			btDetEdit.ToolTipText = CommonResource.btDetEdit;
			btDetPost.ToolTipText = CommonResource.btSave;
			btDetCancel.ToolTipText = CommonResource.btCancel2;
			btDetDelete.ToolTipText = CommonResource.btDetDelete;
		}

		/// <summary>
		/// Обновляет состояние кнопок управления
		/// </summary>
		public override void MenuRefresh()
		{
			base.MenuRefresh();
			DetMenuRefresh();
		}

		/// <summary>
		/// Обновляет состояние кнопок управления детального справочника
		/// </summary>
		public virtual void DetMenuRefresh()
		{
			// New needs a master row, both grids in VIEW and a writable detail. Edit and Delete
			// also need at least one detail row.
			btDetNew.Enabled = ((DataGridView)VocGrd).Rows.Count > 0 && State == "VIEW" && DetState == "VIEW" && !isDetReadOnly;
			btDetEdit.Enabled = btDetNew.Enabled && ((DataGridView)DetVocGrd).RowCount > 0 && !isDetReadOnly;
			// Save and Cancel are available only while a new or edited detail row is pending.
			btDetPost.Enabled = DetState == "NEW" || DetState == "EDIT";
			btDetCancel.Enabled = btDetPost.Enabled;
			btDetDelete.Enabled = btDetEdit.Enabled;
		}

		/// <summary>
		/// Добавляет новую строку в детальный справочник
		/// </summary>
		public virtual void DetNewRow()
		{
			// Key 0 is a placeholder until DetInsertRecord assigns the real key. The master row
			// row's MasterField value becomes the link.
			var row = DetVocDS.Tables[DetTblName].Rows.Add();
			row[DetKeyField] = 0;
			row[DetailField] = ((DataRowView)((DataGridView)VocGrd).CurrentRow.DataBoundItem).Row[MasterField].ToString();
			
			((DataGridView)DetVocGrd).CurrentCell = ((DataGridView)DetVocGrd)[(((DataGridView)DetVocGrd).Columns.GetFirstColumn(DataGridViewElementStates.Visible) ?? ((DataGridView)DetVocGrd).Columns.Cast<DataGridViewColumn>().First(c => c.Visible)).Index, ((DataGridView)DetVocGrd).RowCount - 1];

			((DataGridView)DetVocGrd).BeginEdit(true);
			// BeginEdit raises CellBeginEdit, which switches VIEW to EDIT. This line runs
			// afterwards, so the row ends up marked NEW.
			DetState = "NEW";
		}

		/// <summary>
		/// Переходит в режим редактирования в детальный справочник
		/// </summary>
		public virtual void DetEditRow()
		{
			// Avoids restarting an edit that is already under way in the current cell.
			if (!((DataGridView)DetVocGrd).IsCurrentCellInEditMode)
			{
				((DataGridView)DetVocGrd).BeginEdit(true);
			}
			DetState = "EDIT";
		}

		/// <summary>
		/// Отменяет редактирование в детальном справочнике
		/// </summary>
		public virtual void DetCancelEdit()
		{
			try
			{
				// Keeps DetVocGrd_RowLeave from posting while the grid is being reset.
				isDetProcess = true;

				((DataGridView) DetVocGrd).CancelEdit();
				((DataRowView) ((DataGridView) DetVocGrd).CurrentRow.DataBoundItem).Row.CancelEdit();
				// Discards every pending change in the table; a newly added row is removed.
				DetVocDS.Tables[DetTblName].RejectChanges();

				DetState = "VIEW";
			}
			finally
			{
				isDetProcess = false;
			}
		}

		/// <summary>
		/// Сохранение данных детального справочника в базе данных
		/// </summary>
		public virtual void DetPostEdit()
		{
			// The base check always passes; subclasses override it to block saving.
			if (DetCheckFields())
			{
				((DataGridView) DetVocGrd).EndEdit();
				((DataRowView) ((DataGridView) DetVocGrd).CurrentRow.DataBoundItem).Row.EndEdit();

				// On failure the state stays NEW or EDIT, so the user can correct the row or
				// cancel.
				if (DetPostData())
				{
					DetState = "VIEW";
				}
			}
		}

		/// <summary>
		/// Удаляет текущую строку в таблице детального справочника
		/// </summary>
		public virtual void DetDeletelRow()
		{
			((DataRowView)((DataGridView)DetVocGrd).CurrentRow.DataBoundItem).Row.Delete();
			// The delete is posted at once. The result is not checked, so the state returns to
			// VIEW either way.
			DetPostData();
			DetState = "VIEW";
		}

		/// <summary>
		/// Обновляет запрос данных детального справочника
		/// </summary>
		/// <param name="RowNum">Данные строки</param>
		public virtual void DetRefreshQry(int RowNum)
		{
			// Detail rows are not reloaded while the master is refreshing or being edited.
			if (isRefresh || State != "VIEW") return;

			string prmStr;

			if (((DataGridView) VocGrd).Rows.Count > 0)
			{
				prmStr = ((DataRowView) ((DataGridView) VocGrd).Rows[RowNum].DataBoundItem).Row[MasterField].ToString();
				// An empty master key, or an empty master grid, passes the text "null" as the
				// parameter.
				if (prmStr == "") prmStr = "null";
			}
			else prmStr = "null";

			VocDM.ExecQry(DetVocDS, DetTblName, DetSelectStr, new object[] {prmStr});
			((DataGridView)DetVocGrd).DataSource = DetVocDS.Tables[DetTblName];

			DetState = "VIEW";
		}

		/// <summary>
		/// Проверка данных на корректность детального справочника
		/// </summary>
		public virtual bool DetCheckFields()
		{
			return true;
		}

		/// <summary>
		/// Установка заголовков детального справочника
		/// </summary>
		public virtual void DetSetFields()
		{
			((DataGridView) DetVocGrd).Columns[0].Visible = false;
			((DataGridView) DetVocGrd).Columns[1].Visible = false;

			// Columns 0 and 1 hold the key and the link field and stay hidden. DetFields labels
			// columns from index 2, and columns past its length are hidden. With 5 columns and 2
			// labels, columns 2 and 3 get headers and column 4 is hidden.
			for (int i = 2; i < ((DataGridView) DetVocGrd).ColumnCount; i++)
			{
				if (i - 2 < DetFields.Length)
				{
					((DataGridView) DetVocGrd).Columns[i].HeaderText = DetFields[i - 2];
				}
				else
				{
					((DataGridView) DetVocGrd).Columns[i].Visible = false;
				}
			}
		}

		/// <summary>
		/// Записывает данные детального справочника в базу данных
		/// </summary>
		/// <returns>Результат записи</returns>
		public virtual bool DetPostData()
		{
			try
			{
				isDetProcess = true;

				// Deleted rows stay in Rows until AcceptChanges, so this loop still reaches them.
				for (int r = 0; r < DetVocDS.Tables[DetTblName].Rows.Count; r++)
				{
					if (DetVocDS.Tables[DetTblName].Rows[r].RowState == DataRowState.Added)
					{
						// A failure throws to stop the loop. Rows already sent are not rolled
						// back, and AcceptChanges is skipped, so the data set keeps its pending
						// changes.
						if (!DetInsertRecord(DetVocDS.Tables[DetTblName].Rows[r])) throw new Exception();
					}
					else if (DetVocDS.Tables[DetTblName].Rows[r].RowState == DataRowState.Modified)
					{
						if (!DetUpdateRecord(DetVocDS.Tables[DetTblName].Rows[r])) throw new Exception();
					}
					else if (DetVocDS.Tables[DetTblName].Rows[r].RowState == DataRowState.Deleted)
					{
						if (!DetDeleteRecord(DetVocDS.Tables[DetTblName].Rows[r])) throw new Exception();
					}
				} 

				// Runs only after every row is saved. It marks rows Unchanged and drops the
				// deleted ones.
				DetVocDS.AcceptChanges();
				return true;
			}
			catch
			{
				MessageBox.Show(CommonResource.mDataSaveErr, CommonResource.cError, MessageBoxButtons.OK);
				return false;
			}
			finally
			{
				isDetProcess = false;
			}
		}

		/// <summary>
		/// Вставляет запись в детальный справочник
		/// </summary>
		/// <param name="Row">Данные строки</param>
		public virtual bool DetInsertRecord(DataRow Row)
		{
			// The key placeholder is replaced before sending, so 0 never reaches the procedure.
			Row[DetKeyField] = VocDM.GetMaxInt(DetKeyField, DetTblName);
			// There is one value per grid column, in grid order. Hidden columns stay null except
			// slots 0 and 1. Example: key, link, name → [key, link, name].
			string[] fldVal = new string[((DataGridView)DetVocGrd).ColumnCount];
			
			for (int c = 0; c < ((DataGridView)DetVocGrd).ColumnCount; c++)
			{
				if (((DataGridView)DetVocGrd).Columns[c].Visible)
				{
					fldVal[c] = Row[((DataGridView)DetVocGrd).Columns[c].Name].ToString();
				}
			}
			fldVal[0] = Row[DetKeyField].ToString();
			fldVal[1] = Row[DetailField].ToString();
			
			// Success means the procedure returned exactly "OK".
			if (VocDM.ExecProc(DetInsNum, fldVal) == "OK") return true;
				else return false;
		}

		/// <summary>
		/// Обновляет запись в детальном справочнике
		/// </summary>
		/// <param name="Row">Данные строки</param>
		public virtual bool DetUpdateRecord(DataRow Row)
		{
			// One extra slot holds the key at the end. With 4 columns there are 5 values and the
			// key is at index 4, while slots 0 and 1 stay null.
			string[] fldVal = new string[((DataGridView)DetVocGrd).ColumnCount+1];
			
			for (int c = 0; c < ((DataGridView)DetVocGrd).ColumnCount; c++)
			{
				if (((DataGridView)DetVocGrd).Columns[c].Visible)
				{
					fldVal[c] = Row[((DataGridView)DetVocGrd).Columns[c].Name].ToString();
				}
			}
			fldVal[((DataGridView)DetVocGrd).ColumnCount] = Row[DetKeyField].ToString();
			
			if (VocDM.ExecProc(DetUpdNum, fldVal) == "OK") return true;
				else return false;
		}

		/// <summary>
		/// Удаляет запись из детального справочника
		/// </summary>
		/// <param name="Row">Данные строки</param>
		public virtual bool DetDeleteRecord(DataRow Row)
		{
			// A Deleted row's values cannot be read, so it is restored to get the key. After
			// success it is deleted again, so AcceptChanges removes it.
			Row.RejectChanges();
			if (VocDM.ExecProc(DetDelNum, new object[] {Row[DetKeyField].ToString()}) == "OK")
			{
				Row.Delete();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Добавление новой записи в таблице детального справочника
		/// </summary>
		private void btDetNew_Click(object sender, EventArgs e)
		{
			DetNewRow();
		}

		/// <summary>
		/// Сохранение записи таблицы детального справочника
		/// </summary>
		private void btDetSave_Click(object sender, EventArgs e)
		{
			DetPostEdit();
		}
		
		/// <summary>
		/// Редактировать запись в таблице детального справочника
		/// </summary>
		private void btDetEdit_Click(object sender, EventArgs e)
		{
			DetEditRow();
		}

		/// <summary>
		/// Отмена записи таблицы детального справочника
		/// </summary>
		private void btDetCancel_Click(object sender, EventArgs e)
		{
			DetCancelEdit();
		}

		/// <summary>
		/// Удаление записи таблицы детального справочника
		/// </summary>
		private void btDetDelete_Click(object sender, EventArgs e)
		{
			DetDeletelRow();
		}

		/// <summary>
		/// Фокус ячейки покидает текущую строку
		/// </summary>
		protected void DetVocGrd_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
			// Leaving a row with a pending edit saves it, unless a cancel or post is already
			// running.
			// Mono raises RowLeave on every move of the current cell, and a save inside the move makes
			// it fail: there the save waits until the move is done and runs if the row was left.
			if (DetState != "VIEW" && !isDetProcess)
				if (Environment.OSVersion.Platform != PlatformID.Unix) DetPostEdit();
				else BeginInvoke((MethodInvoker)delegate { if (DetState != "VIEW" && ((DataGridView)DetVocGrd).CurrentCellAddress.Y != e.RowIndex) DetPostEdit(); });
		}

		/// <summary>
		/// Начало редактирования ячейки
		/// </summary>
		private void DetVocGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Typing into a cell in VIEW switches to EDIT, which enables Save and Cancel.
			if (DetState == "VIEW") DetState = "EDIT";
		}

		/// <summary>
		/// Проверка и обновление данных при загрузке справочника
		/// </summary>
		private void VocabDetail_Load(object sender, EventArgs e)
		{
			if (DesignMode) return;
			// Without a detail query the detail panel is collapsed.
			if (DetSelectStr != "")
			{
				// Makes the first master row current before its details are loaded.
				if (VocDS.Tables[TblName].Rows.Count > 0)
				{
					((DataGridView) VocGrd).CurrentCell = ((DataGridView) VocGrd)[
						(((DataGridView) VocGrd).Columns.GetFirstColumn(DataGridViewElementStates.Visible) ?? ((DataGridView) VocGrd).Columns.Cast<DataGridViewColumn>().First(c => c.Visible)).Index, 0];
				}
				DetRefreshQry(0);
				// Headers are set after the query, because the columns come from the loaded table.
				DetSetFields();
			}
			else
			{
				spRightCont.Panel2Collapsed = true;
			}
		}

		/// <summary>
		/// Вызывается перед закрытием детального справочника
		/// </summary>
		private void VocabDetail_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unsaved detail changes are saved on close; if saving fails, the form stays open.
			if (DetVocDS.HasChanges())
			{
				if (!DetPostData()) e.Cancel = true;
			}
		}

		/// <summary>
		/// Выделена строка основной таблицы
		/// </summary>
		private void VocGrd_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Mono enters the next row while it removes a deleted one, before that row has its bound item, and enters
			// the row then current again once the delete is done: the details are loaded then.
			if (DetSelectStr != "" && (Environment.OSVersion.Platform != PlatformID.Unix || ((DataGridView)VocGrd).Rows[e.RowIndex].DataBoundItem != null)) DetRefreshQry(e.RowIndex);
		}

		/// <summary>
		/// Просмотр записи таблицы детального справочника
		/// </summary>
		private void btDetView_Click(object sender, EventArgs e)
		{
			// The hidden View button reuses edit mode.
			DetEditRow();
		}

		/// <summary>
		/// Освобождает ресурсы, занятые компонентои
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VocabDetail));
			this.spDetCont = new SplitContainer();
			this.tsDet = new ToolStrip();
			this.btDetNew = new ToolStripButton();
			this.btDetEdit = new ToolStripButton();
			this.btDetPost = new ToolStripButton();
			this.btDetCancel = new ToolStripButton();
			this.btDetDelete = new ToolStripButton();
			this.btDetView = new ToolStripButton();
			this.DetVocGrd = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.lbText = new ToolStripLabel();
			((System.ComponentModel.ISupportInitialize)(this.spRightCont)).BeginInit();
			this.spRightCont.Panel2.SuspendLayout();
			this.spRightCont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spDetCont)).BeginInit();
			this.spDetCont.Panel1.SuspendLayout();
			this.spDetCont.Panel2.SuspendLayout();
			this.spDetCont.SuspendLayout();
			this.tsDet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DetVocGrd)).BeginInit();
			this.SuspendLayout();
			// 
			// spRightCont
			// 
			this.spRightCont.Panel1MinSize = 0;
			this.spRightCont.Panel2.Controls.Add(this.spDetCont);
			this.spRightCont.Panel2Collapsed = false;
			this.spRightCont.Panel2MinSize = 0;
			this.spRightCont.Size = new Size(545, 376);
			this.spRightCont.SplitterDistance = 200;
			// 
			// spDetCont
			// 
			this.spDetCont.Dock = DockStyle.Fill;
			this.spDetCont.FixedPanel = FixedPanel.Panel1;
			this.spDetCont.IsSplitterFixed = true;
			this.spDetCont.Location = new Point(0, 0);
			this.spDetCont.Name = "spDetCont";
			this.spDetCont.Orientation = Orientation.Horizontal;
			this.spDetCont.Panel1.Controls.Add(this.tsDet);
			this.spDetCont.Panel1MinSize = 0;
			this.spDetCont.Panel2.Controls.Add(this.DetVocGrd);
			this.spDetCont.Panel2MinSize = 0;
			this.spDetCont.Size = new Size(545, 172);
			this.spDetCont.SplitterDistance = 32;
			this.spDetCont.SplitterWidth = 1;
			this.spDetCont.TabIndex = 0;
			// 
			// tsDet
			// 
			this.tsDet.Font = new Font("Segoe UI", 9F);
			this.tsDet.ImageScalingSize = new Size(24, 24);
			this.tsDet.Items.AddRange(new ToolStripItem[] {
				this.btDetNew,
				this.btDetEdit,
				this.btDetPost,
				this.btDetCancel,
				this.btDetDelete,
				this.btDetView,
				this.lbText});
			this.tsDet.Location = new Point(0, 0);
			this.tsDet.Name = "tsDet";
			this.tsDet.Size = new Size(545, 31);
			this.tsDet.TabIndex = 0;
			this.tsDet.Text = "toolStrip2";
			// 
			// btDetNew
			// 
			this.btDetNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetNew.Image = (Image)resources.GetObject("btDetNew.Image");
			this.btDetNew.ImageTransparentColor = Color.Magenta;
			this.btDetNew.Name = "btDetNew";
			this.btDetNew.Size = new Size(28, 28);
			this.btDetNew.ToolTipText = "Привязать счетчики";
			this.btDetNew.Click += new EventHandler(this.btDetNew_Click);
			// 
			// btDetEdit
			// 
			this.btDetEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetEdit.Image = (Image)resources.GetObject("btDetEdit.Image");
			this.btDetEdit.ImageTransparentColor = Color.Magenta;
			this.btDetEdit.Name = "btDetEdit";
			this.btDetEdit.Size = new Size(28, 28);
			this.btDetEdit.ToolTipText = "Редактировать связь";
			this.btDetEdit.Click += new EventHandler(this.btDetEdit_Click);
			// 
			// btDetPost
			// 
			this.btDetPost.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetPost.Image = (Image)resources.GetObject("btDetPost.Image");
			this.btDetPost.ImageTransparentColor = Color.Magenta;
			this.btDetPost.Name = "btDetPost";
			this.btDetPost.Size = new Size(28, 28);
			this.btDetPost.ToolTipText = "Сохранить";
			this.btDetPost.Click += new EventHandler(this.btDetSave_Click);
			// 
			// btDetCancel
			// 
			this.btDetCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetCancel.Image = (Image)resources.GetObject("btDetCancel.Image");
			this.btDetCancel.ImageTransparentColor = Color.Magenta;
			this.btDetCancel.Name = "btDetCancel";
			this.btDetCancel.Size = new Size(28, 28);
			this.btDetCancel.ToolTipText = "Отменить";
			this.btDetCancel.Click += new EventHandler(this.btDetCancel_Click);
			// 
			// btDetDelete
			// 
			this.btDetDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetDelete.Image = (Image)resources.GetObject("btDetDelete.Image");
			this.btDetDelete.ImageTransparentColor = Color.Magenta;
			this.btDetDelete.Name = "btDetDelete";
			this.btDetDelete.Size = new Size(28, 28);
			this.btDetDelete.ToolTipText = "Удалить связь";
			this.btDetDelete.Click += new EventHandler(this.btDetDelete_Click);
			// 
			// btDetView
			// 
			this.btDetView.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btDetView.Image = (Image)resources.GetObject("btDetView.Image");
			this.btDetView.ImageTransparentColor = Color.Magenta;
			this.btDetView.Name = "btDetView";
			this.btDetView.Size = new Size(28, 28);
			this.btDetView.ToolTipText = "Просмотреть";
			this.btDetView.Visible = false;
			this.btDetView.Click += new EventHandler(this.btDetView_Click);
			// 
			// DetVocGrd
			// 
			this.DetVocGrd.AllowUserToAddRows = false;
			this.DetVocGrd.AllowUserToDeleteRows = false;
			this.DetVocGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.DetVocGrd.Dock = DockStyle.Fill;
			this.DetVocGrd.Location = new Point(0, 0);
			this.DetVocGrd.MultiSelect = false;
			this.DetVocGrd.Name = "DetVocGrd";
			this.DetVocGrd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.DetVocGrd.Size = new Size(545, 139);
			this.DetVocGrd.TabIndex = 0;
			this.DetVocGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DetVocGrd_CellBeginEdit);
			// 
			// lbText
			// 
			this.lbText.Name = "lbText";
			this.lbText.Size = new Size(86, 28);
			this.lbText.Text = "toolStripLabel1";
			this.lbText.Visible = false;
			// 
			// VocabDetail
			// 
			this.ClientSize = new Size(661, 376);
			this.Name = "VocabDetail";
			this.FormClosing += new FormClosingEventHandler(this.VocabDetail_FormClosing);
			this.Load += new EventHandler(this.VocabDetail_Load);
			this.spRightCont.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spRightCont)).EndInit();
			this.spRightCont.ResumeLayout(false);
			this.spDetCont.Panel1.ResumeLayout(false);
			this.spDetCont.Panel1.PerformLayout();
			this.spDetCont.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spDetCont)).EndInit();
			this.spDetCont.ResumeLayout(false);
			this.tsDet.ResumeLayout(false);
			this.tsDet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DetVocGrd)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
