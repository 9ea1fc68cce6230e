using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника адресов регистров прибора учета
	/// </summary>
	public class VocParamAddr : Vocab
	{
		/// <summary>
		/// Определяет наличие столбца 'paramdiv' заданной таблицы
		/// </summary>
		private bool isparamdiv ;
		/// <summary>
		/// Определяет наличие столбца 'paramtimeout' заданной таблицы
		/// </summary>
		private bool isparamtimeout ;
		/// <summary>
		/// Создание экземпляра регистров прибора учета
		/// </summary>
		public VocParamAddr(bool readOnly, bool choose) : base(readOnly, choose)
		{
			// Name and address columns always exist. The coefficient and timeout columns are added
			// if the table has them. Both present gives n=4; timeout alone gives n=3.
			int n = 2;
			Text = CommonResource.mnParamAddr;

			SelectStr = "SELECT * FROM sp_paramaddr order by idparam";
			TblName = "sp_paramaddr";
			KeyField = "idparam";
			isparamdiv = VocDM.IsFieldExists("sp_paramaddr", "paramdiv");
			if (isparamdiv) n = 3;
			isparamtimeout = VocDM.IsFieldExists("sp_paramaddr", "paramtimeout");
			if (isparamtimeout) n++;
			Fields = new string[n];
			Fields[0] = CommonResource.cParamName;
			Fields[1] = CommonResource.cAdres;
			if (isparamdiv) Fields[2] = CommonResource.lblKoefReCalc;
			// n - 1 puts the timeout label last, whether or not the coefficient column is present.
			if (isparamtimeout) Fields[n - 1] = CommonResource.cbDoNotPoll;

			// MenuRefresh keeps New and Delete disabled; edits go through procedure 131.
			InsNum = 0;
			UpdNum = 131;
			DelNum = 0;
		}

		/// <summary>
		/// Установка заголовков
		/// </summary>
		public override void SetFields()
		{
			// The parameter name is shown but cannot be edited.
			base.SetFields();
			((DataGridView) VocGrd).Columns["paramname"].ReadOnly = true;
		}
		/// <summary>
		/// Обновляет состояние кнопок управления
		/// </summary>
		public override void MenuRefresh()
		{
			base.MenuRefresh();
			btNew.Enabled = false;
			btDelete.Enabled = false;
		}

		/// <summary>
		/// Старт редактирования строки
		/// </summary>
		public override void EditRow()
		{ // выделена первая ячейка - перейти к допустимой и в режим редактирования
			// Each check reads the selection again after the previous move, so the current cell
			// moves on only from a read-only cell: from the name to the address, where editing starts.
			if ((VocGrd.SelectedCells.Count > 0)&&(VocGrd.SelectedCells[0].ColumnIndex==1))
			 VocGrd.CurrentCell = VocGrd.Rows[VocGrd.SelectedCells[0].RowIndex].Cells[2];
			if ((VocGrd.SelectedCells.Count > 0) && (VocGrd.SelectedCells[0].ColumnIndex == 2) && VocGrd.SelectedCells[0].ReadOnly)
			 VocGrd.CurrentCell = VocGrd.Rows[VocGrd.SelectedCells[0].RowIndex].Cells[3];
			if ((VocGrd.SelectedCells.Count > 0) && (VocGrd.SelectedCells[0].ColumnIndex == 3) && VocGrd.SelectedCells[0].ReadOnly)
			 VocGrd.CurrentCell = VocGrd.Rows[VocGrd.SelectedCells[0].RowIndex].Cells[4];
			base.EditRow();
		}
	}
}
