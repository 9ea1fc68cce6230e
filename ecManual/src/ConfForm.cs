using ComponentFactory.Krypton.Toolkit;
using SettingsGrid;
using System;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Настройка приложения: the ecManual.cfg values the program reads, one row each. An edited
    /// value is written to Config and saved at once by the grid.
    /// </summary>
    public class ConfForm : Form
    {
        private System.ComponentModel.IContainer components;
        private KryptonButton BtCancel;
        private KryptonPanel kryptonPanel1;
        private SettingsDataGrid settingsDataGrid;
        private KryptonHeaderGroup pAdditional;

        public ConfForm()
        {
            InitializeComponent();
            BtCancel.Text = ARM.Properties.CommonResource.btnClose;
            // The same text serves as the window caption and the panel heading. ToLang takes the
            // variants in Ukrainian, English, Russian order.
            Text = pAdditional.ValuesPrimary.Heading = MainVar.ToLang(Config.Instance.activeLanguage, "Налаштування програми", "Application settings", "Настройка приложения");
        }

        private void AddField(string name, object value, string uk, string en, string ru)
        {
            string description = MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
            // The grid overload is chosen by the runtime type of value. Bool and int keep their
            // own editors; anything else, null included, is shown as text through
            // Convert.ToString.
            if (value is bool)
                settingsDataGrid.AddSettingsField(name, (bool)value, description);
            else if (value is int)
                settingsDataGrid.AddSettingsField(name, (int)value, description);
            else
                settingsDataGrid.AddSettingsField(name, Convert.ToString(value), description);
        }

        private void ConfForm_Load(object sender, EventArgs e)
        {
            // The columns must exist before their headers are renamed below.
            settingsDataGrid.InitColumns();
            settingsDataGrid.editMessage = ARM.Properties.CommonResource.EditMessage;
            settingsDataGrid.Columns["ColumnName"].HeaderText = ARM.Properties.CommonResource.ColumnName;
            settingsDataGrid.Columns["ColumnNote"].HeaderText = ARM.Properties.CommonResource.ColumnNote;
            settingsDataGrid.Columns["ColumnValue"].HeaderText = ARM.Properties.CommonResource.ColumnValue;

            // Values are read once, when the form loads. Later changes to Config are not shown
            // until the form is opened again.
            Config c = Config.Instance;
            // Names come from the property expressions, so each row name always matches the Config
            // member it stands for, even after a rename.
            AddField(MemberInfoGetting.GetMemberName(() => c.Server), c.Server, "Сервер бази даних", "Database server", "Сервер базы данных");
            AddField(MemberInfoGetting.GetMemberName(() => c.DataBase), c.DataBase, "База даних", "Database", "База данных");
            AddField(MemberInfoGetting.GetMemberName(() => c.NeedRecalcData), c.NeedRecalcData, "Перераховувати дані після збереження", "Recalculate data after saving", "Пересчитывать данные после сохранения");
            AddField(MemberInfoGetting.GetMemberName(() => c.AllowMeterDataEdit), c.AllowMeterDataEdit, "Дозволити редагування даних лічильників", "Allow editing meter data", "Разрешить редактирование данных счетчиков");
            AddField(MemberInfoGetting.GetMemberName(() => c.dontShowGeneral), c.dontShowGeneral, "Не показувати загальний тариф при зонному обліку", "Hide the general tariff with zone accounting", "Не показывать общий тариф при зонном учете");
            // These rows pass one resource string for all three languages, so their text does not
            // depend on activeLanguage.
            AddField(MemberInfoGetting.GetMemberName(() => c.UseSpeedTree), c.UseSpeedTree, ARM.Properties.CommonResource.UseSpeedTree, ARM.Properties.CommonResource.UseSpeedTree, ARM.Properties.CommonResource.UseSpeedTree);
            AddField(MemberInfoGetting.GetMemberName(() => c.ShowSerial), c.ShowSerial, ARM.Properties.CommonResource.cbShowSerial, ARM.Properties.CommonResource.cbShowSerial, ARM.Properties.CommonResource.cbShowSerial);
            AddField(MemberInfoGetting.GetMemberName(() => c.UseLogForm), c.UseLogForm, ARM.Properties.CommonResource.UseLogForm, ARM.Properties.CommonResource.UseLogForm, ARM.Properties.CommonResource.UseLogForm);
            AddField(MemberInfoGetting.GetMemberName(() => c.UseLogDetail), c.UseLogDetail, "Детальний журнал", "Detailed log", "Подробный журнал");
            AddField(MemberInfoGetting.GetMemberName(() => c.UseDebug), c.UseDebug, "Налагоджувальний журнал", "Debug log", "Отладочный журнал");
            AddField(MemberInfoGetting.GetMemberName(() => c.importThreadCount), c.importThreadCount, "Кількість потоків імпорту", "Import thread count", "Количество потоков импорта");
            AddField(MemberInfoGetting.GetMemberName(() => c.AutoTemplateStartCell), c.AutoTemplateStartCell, "Початкова клітинка шаблону показів (рядок;стовпець)", "Start cell of the readings template (row;column)", "Начальная ячейка шаблона показаний (строка;столбец)");
            AddField(MemberInfoGetting.GetMemberName(() => c.MonthGrTemplateStartCell), c.MonthGrTemplateStartCell, "Початкова клітинка шаблону графіка (рядок;стовпець)", "Start cell of the graph template (row;column)", "Начальная ячейка шаблона графика (строка;столбец)");
            AddField(MemberInfoGetting.GetMemberName(() => c.ConsumptionTemplateStartCell), c.ConsumptionTemplateStartCell, "Початкова клітинка шаблону споживання (рядок;стовпець)", "Start cell of the consumption template (row;column)", "Начальная ячейка шаблона потребления (строка;столбец)");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BtCancel = new KryptonButton();
            this.kryptonPanel1 = new KryptonPanel();
            this.settingsDataGrid = new SettingsDataGrid();
            this.pAdditional = new KryptonHeaderGroup();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional.Panel)).BeginInit();
            this.pAdditional.Panel.SuspendLayout();
            this.pAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtCancel.DialogResult = DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(678, 6);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(109, 24);
            this.BtCancel.TabIndex = 16;
            this.BtCancel.Values.Text = "Закрыть";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.BtCancel);
            this.kryptonPanel1.Dock = DockStyle.Bottom;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 373);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(798, 41);
            this.kryptonPanel1.TabIndex = 16;
            // 
            // settingsDataGrid
            // 
            this.settingsDataGrid.AllowUserToAddRows = false;
            this.settingsDataGrid.AllowUserToDeleteRows = false;
            this.settingsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.settingsDataGrid.Dock = DockStyle.Fill;
            this.settingsDataGrid.Location = new System.Drawing.Point(0, 0);
            this.settingsDataGrid.Name = "settingsDataGrid";
            this.settingsDataGrid.Size = new System.Drawing.Size(796, 349);
            this.settingsDataGrid.TabIndex = 0;
            // 
            // pAdditional
            // 
            this.pAdditional.Dock = DockStyle.Fill;
            this.pAdditional.HeaderVisibleSecondary = false;
            this.pAdditional.Location = new System.Drawing.Point(0, 0);
            this.pAdditional.Name = "pAdditional";
            this.pAdditional.Panel.Controls.Add(this.settingsDataGrid);
            this.pAdditional.Size = new System.Drawing.Size(798, 373);
            this.pAdditional.TabIndex = 17;
            this.pAdditional.ValuesPrimary.Image = null;
            // 
            // ConfForm
            // 
            this.CancelButton = this.BtCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 414);
            this.Controls.Add(this.pAdditional);
            this.Controls.Add(this.kryptonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ConfForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional.Panel)).EndInit();
            this.pAdditional.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pAdditional)).EndInit();
            this.pAdditional.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
