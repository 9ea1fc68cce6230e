/*
 * Saves the fider dialog's input to the database and drives the bypass and extra-parameter
 * controls. add() branches on mode. A new fider gets ids from sequences and fresh rows in
 * t_Fiders, t_ConfTree, t_FidersKoef and t_fidersparam. An edit updates those rows and replaces
 * each parameter by deleting and reinserting it. After either branch add() writes the EIC code,
 * saves node parameters through addNodeParams inside a transaction, and stores transformer
 * attributes for eType 1; a failing stage shows an error and returns false. The bypass handlers
 * set chBypass and enable btnOK, so the next save logs the change and recalculates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using WorldClock;


namespace ARM
{
    /// <summary>
    /// Диалог добавления/редактирования фидера
    /// </summary>
    public partial class addFider : KryptonForm
    {
        #region Сохранение информации из диалога
        /// <summary>
		/// Сохранение информации из диалога
		/// </summary>
		/// <returns>Успех завершения</returns>
        private bool add()
        {
            // Any exception in this block, including a FormatException from NumericText, ends in
            // the generic saving error and false. Commands that ran before the throw stay applied,
            // because no transaction is opened until the node-parameter block.
            try
            {
                // Quotes are doubled because the name goes inside '...' literals of the formatted
                // SQL below, e.g. A'B becomes A''B.
                string name = edName.Text.Replace("'", "''");
                // For a new fider, idFider and idNode are filled in this branch. When editing they
                // must already hold the loaded ids, since every later statement keys on them.
                switch (mode)
                {
                    case addMode.addNew:
						// Новый фидер
                        idFider = dm.GetNextIdFromSequence("t_Fiders");
						// This is the first write, so when the fider row cannot be inserted
						// nothing else is written. An unselected type falls back to 20 and an
						// unselected calculation type to 10.
						if (!dm.ExecCommand("insert into t_Fiders (idFiders, NameFider, " +
							"idObjects, data_set, idTypeFider, idtypecalc, EType, modify_date) values " +
							"({0}, '{1}', {2}, {3}, {4}, {5}, {6}, {7})", idFider, name,
							parentRef, MainVar.DateToDateFormat(edDTStart.Value),
							cbType.SelectedValue == null ? 20 : cbType.SelectedValue,
							cbbTypeCalc.SelectedValue == null ? 10 : cbbTypeCalc.SelectedValue,
							eType, MainVar.DateToDateTimeFormat(DateTime.Now)))
						{
							Err.ShowError(CommonResource.cError, CommonResource.mFidPastErr, "");
							return false;
						}
						// узел конфигурационного дерева
                        idNode = dm.GetNextIdFromSequence("t_ConfTree");
                        // Links the new fider (objRef) under parentRef. The idNode created here is
                        // used later for node parameters and by addNodeParams.
                        dm.ExecCommand("INSERT INTO t_ConfTree " +
							"(idNode, TypeDenom, NodeName, objRef, ParentRef, SortNum, EType) " +
							" VALUES({0},'FIDER','{1}',{2},{3},{4},{5})", idNode, name,
							idFider, parentRef, NumericText(edSortNum.Text), eType);

						// коэффициенты трансформации
						string dtStart = MainVar.DateToDateTimeFormat(DateTime.Parse("01.01.2000"));
						// Creates an open-ended coefficient row (dtEnd null) starting from a fixed
						// date. Empty fields become SQL null through NumericText. Spaces are
						// stripped from the overall ratio first, because invariant parsing rejects
						// group separators: "1 000" would throw while "1000" passes.
						dm.ExecCommand("insert into t_FidersKoef (idFiders, dtStart, dtEnd, ki_h, ki_l, ku_h, ku_l, koef) " +
							"values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})", idFider, dtStart, "null", NumericText(edKtIH.Text), NumericText(edKtIL.Text), NumericText(edKtUH.Text), NumericText(edKtUL.Text), NumericText(edKT.Text.Replace(" ", "")));

						// доп. параметры ТУ
						if (TC.Pages.Contains(tsDopParam))
						{
							// Inserts only the inputs the user changed, and does nothing when
							// inputRest was never created.
							AddParamInserting();
						}

						// Кол-во дней расчета ОДПУ	
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DAY, nudCalcDay.Value);
						// Застраховать ТУ
						dm.ExecCommand(sqlInsertParam, idFider, cZONE_SUT, cbbZoneSut.SelectedValue);
						// Зафиксировать суточное значение
						dm.ExecCommand(sqlInsertParam, idFider, cIS_FIXED, cbIsFixed.Checked ? 1 : 0);
						// Компенсация потерь
						dm.ExecCommand(sqlInsertNodeParam, idNode, cCOMP_PERCENT, edCompensation.Value);
						// Байпас
						InsertOrUpdateBypass();

						// Parent is non-null only while the control page sits in a container, so
						// control parameters are saved only when that page is present.
						if (tsControl.Parent != null)
						{
							SaveControlParam();
						}
						
						// сохранение мощности ПУ
						dm.ExecCommand(sqlInsertParam, idFider, cCON_POWER, tbConPower.Value);
						dm.ExecCommand(sqlInsertParam, idFider, cMAX_POWER, tbMaxPower.Value);
						// Phase count is stored as the index plus one: the first item gives 1, the
						// second gives 2, and no selection (-1) gives 0.
						dm.ExecCommand(sqlInsertParam, idFider, cPHASE_CNT, cbPhase.SelectedIndex + 1);

						// Errors in the time-zone writes are ignored, and the save continues with
						// the accuracy classes.
						try
						{
							// Zone name and offset are written only when a TimeZoneInformation
							// item is selected; the daylight-saving flag is written in either
							// case.
							if (cbTimeZone.SelectedItem is TimeZoneInformation)
							{								
								dm.ExecCommand(sqlInsertParam, idFider, cZONE_NAME, (cbTimeZone.SelectedItem as TimeZoneInformation).Name);
								int offset = 0;
								if (TimeZoneInformation.CurrentTimeZone == null)
								{
									// When the current zone object is null, the machine's base UTC
									// offset in minutes serves as the reference value instead.
									offset = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes - (cbTimeZone.SelectedItem as TimeZoneInformation).StandardBias;
								}
								else
								{
									// The offset is the difference in StandardBias between the
									// current zone and the selected one, e.g. a current bias of
									// -180 and a selected bias of -120 give -60.
									offset = TimeZoneInformation.CurrentTimeZone.StandardBias - (cbTimeZone.SelectedItem as TimeZoneInformation).StandardBias;									
								}
								dm.ExecCommand(sqlInsertParam, idFider, cZONE_OFFSET, offset);
							}
							dm.ExecCommand(sqlInsertParam, idFider, cZONE_DST, cbDSLT.Checked ? "1" : "0");
						}
						catch { };

						// 2014.12.10 Добавлена возможность выбора класса точности
						string acc = cbbAccuracyClassTI.Text;
						// An S in the class text is split off: "0.5S" stores the flag parameter as
						// "S" and the class as "0.5", while "1.0" stores only the class. Replace
						// removes every S in the text.
						if (acc.Contains("S"))
						{
							acc = acc.Replace("S", "");
							dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TI_S, "S");
						}
						dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TI, acc);

						acc = cbbAccuracyClassTU.Text;
						if (acc.Contains("S"))
						{
							acc = acc.Replace("S", "");
							dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TU_S, "S");
						}
						dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TU, acc);

						// 2014.12.26 Выбор типа расчета
						string type = cbbTypeCalc.SelectedValue.ToString();

						// Incoming method: calculation type "20" stores 0. Any other type stores 1
						// when rbtApIn is checked, otherwise 2.
						int drTypeIn = type == "20" ? 0 : (rbtApIn.Checked ? 1 : 2);
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DR_IN, drTypeIn);
						// The outgoing method is set only for types "20" and "40" (1 for rbtApOut,
						// otherwise 2) and is 0 for the rest. E.g. type "40" with rbtApIn off and
						// rbtApOut on stores in 2 and out 1.
						int drTypeOut = (type == "20" || type == "40") ? (rbtApOut.Checked ? 1 : 2) : 0;
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DR_OUT, drTypeOut);

                        MainVar.ToDbLog(MainVar.DbLogMessageType.FiderAdd, idFider,
                            string.Format(CommonResource.logAddFider, name.Trim()));		                        

                        #region Pub
                        // The external journal row is written only when dm reports a utc_journal
                        // table for "public".
                        if (dm.IsTableExists("utc_journal", "public"))
                        {

                            // HP_UTC_ID is read from the parent node's parameters. A value shorter
                            // than three characters, including an empty one, skips the journal
                            // row.
                            string HP_UTC_ID = dm.GetStringNE("select ParamVal from t_NodeParam where idnode={0} and ParamDenom='HP_UTC_ID'", parentRef);


                            if (HP_UTC_ID.Length > 2)
                            {
                                // The firm comes from a database function starting at the fider's
                                // tree node, so it depends on the t_ConfTree row inserted above.
                                string sqlGetFirma = string.Format("select dbo.fgetparentnode(idnode, 'FIRMA') from t_conftree where typedenom='FIDER' and objref={0}", idFider);
                                string FIRMA = MainVar.localDM.GetStringNE(sqlGetFirma);
                                DateTime dt = DateTime.Now;
                                // dd.MM.yyyy matches the date order of convert style 104 used in
                                // the insert. The same string fills DT_START and DT_MODIFY for a
                                // new fider.
                                string dtStr = dt.ToString("dd.MM.yyyy HH:mm");

                                // Name, EIC code and FIRMA go into quoted literals, so the last
                                // two are quote-escaped here, and a null FIRMA becomes an empty
                                // string.
                                string sqlInsert = string.Format("insert into dbo.utc_journal (TYPE_BLOCK, IDADDRESS,IDFIDERS,DT_START,DT_END,DT_MODIFY, NAMEFIDER,EICCODE,TYPEFIDER,FIDER_ACTIVITY) " +
                                    "values(2,{0},{1},convert(datetime, '{6}', 104),null,convert(datetime, '{2}', 104),'{3}','{4}','{5}',null )",
                                    HP_UTC_ID, idFider, dtStr, name, edEICCode.Text.Replace("'", "''"), (FIRMA ?? "").Replace("'", "''"), dtStr);

                                // The result of this insert is not checked, so it does not decide
                                // the return value of add().
                                MainVar.localDM.ExecCommandNE(sqlInsert);
                            }
                            
                        }                        
                        #endregion
                        break;
                    // Editing reuses idFider and idNode from loading and rewrites only the
                    // changeable fields. The tree node keeps its parent.
                    case addMode.changeCur:
						// Изменение фидера
						if (!dm.ExecCommand("update t_Fiders set NameFider='{0}', data_set={1}, idTypeFider={2}, idtypecalc = {3}, modify_date={4} where idFiders={5}",
							name, MainVar.DateToDateFormat(edDTStart.Value), cbType.SelectedValue, cbbTypeCalc.SelectedValue,MainVar.DateToDateTimeFormat(DateTime.Now), idFider))
						{
							Err.ShowError(CommonResource.cError, CommonResource.mFidRefreshErr, "");
							return false;
						}
						// узел конфигурационного дерева
						dm.ExecCommand("update t_ConfTree set SortNum={0}, NodeName='{1}' where idNode={2}", NumericText(edSortNum.Text), name, idNode);

						// Дополнительные параметры ТУ
						if (TC.Pages.Contains(tsDopParam))
						{
							// For an existing fider, each changed extra value is inserted or
							// updated depending on whether its row already exists.
							AddParamUpdating();
						}

						// Кол-во дней расчета ОДПУ	
						dm.ExecCommand(sqlDeleteParam, idFider, cCALC_DAY);
						// From here on each fider parameter is deleted and then inserted again, so
						// the stored value follows the control whether or not a row existed
						// before.
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DAY, nudCalcDay.Value);
						// Застраховать ТУ
						dm.ExecCommand(sqlDeleteParam, idFider, cZONE_SUT);
						dm.ExecCommand(sqlInsertParam, idFider, cZONE_SUT, cbbZoneSut.SelectedValue);
						// Зафиксировать суточное значение
						dm.ExecCommand(sqlDeleteParam, idFider, cIS_FIXED);
						dm.ExecCommand(sqlInsertParam, idFider, cIS_FIXED, cbIsFixed.Checked ? 1 : 0);
						// Turning fixing on copies zn1–zn4 and rcode into the _tech columns only
						// for rows whose rcode_tech is still null, so rows fixed earlier keep
						// their values. Turning it off removes the fixed-day parameter and every
						// COMP_DAY_DR_% row of this fider.
						if (cbIsFixed.Checked)
						{
							dm.ExecCommand(@"update d_autoread set zn1_tech=zn1, zn2_tech=zn2, zn3_tech=zn3, zn4_tech=zn4, rcode_tech=rcode
                                                where idFiders={0} and rcode_tech is null", idFider);
						}
						else
						{
							// Если фиксированный расход отключен, то также удаляется средний фиксированный расход
							dm.ExecCommand(sqlDeleteParam, idFider, cFIXED_DAY);
							// Удалить объемы компенсаций потерь
							dm.ExecCommand(@"DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname like 'COMP_DAY_DR_%'", idFider, cFIXED_DAY);
						}
						// Компенсация потерь
						dm.ExecCommand(sqlDeleteNodeParam, idNode, cCOMP_PERCENT);
						dm.ExecCommand(sqlInsertNodeParam, idNode, cCOMP_PERCENT, edCompensation.Value);
						// Байпас
						InsertOrUpdateBypass();
						
						if (tsControl.Parent != null)
						{
							SaveControlParam();
						}

						// Stays empty unless the EIC code, name or sort number differ from their
						// loaded values. E.g. renaming A to B appends " <change text>(<name
						// label>[A/B] )" to the log message.
						string ChangeReason = string.Empty;

						// Compares the raw edit texts, not the escaped name, against the values
						// captured at load time.
						if (EICcodeload != edEICCode.Text || FiderNameLoad != edName.Text || SortNumLoad != edSortNum.Text)
						{
							ChangeReason = " " + CommonResource.cChangeParam + "(";
							if (EICcodeload != edEICCode.Text) 
							{
								ChangeReason += CommonResource.lEICCode + "[" + EICcodeload + "/" + edEICCode.Text + "] ";
							}
							if (FiderNameLoad != edName.Text)
							{
								ChangeReason += CommonResource.lblName + "[" + FiderNameLoad + "/" + edName.Text + "] ";
							}
							if (SortNumLoad != edSortNum.Text) 
							{
								ChangeReason += CommonResource.lblNum + "[" + SortNumLoad + "/" + edSortNum.Text + "] ";
							}
							ChangeReason += ")";
						}
                         MainVar.ToDbLog(MainVar.DbLogMessageType.FiderEdit, idFider,
                            string.Format(CommonResource.logEditFider, name.Trim()) + ChangeReason);		

						// chBypass is set when a bypass journal entry is added. Either flag
						// triggers a recalculation through CopyGrToGr30, with a warning shown
						// before it and a completion message after it.
						if (chKT || chBypass)
						{
							MessageBox.Show(this,
								CommonResource.mFiderParamsChanged,
								CommonResource.cWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// A bypass-only change recalculates from 27 days ago to tomorrow. Any
							// ratio change recalculates over the whole fixed range.
							if (chBypass && !chKT)
							{
								dm.CopyGrToGr30(idFider, DateTime.Today.AddDays(-27), DateTime.Today.AddDays(1), true);
							}
							else
							{
								dm.CopyGrToGr30(idFider, new DateTime(2000, 1, 1), new DateTime(2099, 12, 31), true);
							}
							
							// Each changed kind gets its own log entry, so both are written when
							// both flags are set.
							if (chKT)
							{
								MainVar.ToDbLog(MainVar.DbLogMessageType.KTChange, idFider,
									string.Format(CommonResource.logKTCh, dm.GetFiderName(idFider)));
							}
							if (chBypass)
							{
								MainVar.ToDbLog(MainVar.DbLogMessageType.BypassChange, idFider,
									string.Format(CommonResource.logOfCh, dm.GetFiderName(idFider)));	
							}
							MessageBox.Show(this, CommonResource.mRecalcComplete,
								CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						// сохранение мощности ПУ при редактировании
						dm.ExecCommand(sqlDeleteParam, idFider, cCON_POWER);
						dm.ExecCommand(sqlInsertParam, idFider, cCON_POWER, tbConPower.Value);
						dm.ExecCommand(sqlDeleteParam, idFider, cMAX_POWER);
						dm.ExecCommand(sqlInsertParam, idFider, cMAX_POWER, tbMaxPower.Value);
						dm.ExecCommand(sqlDeleteParam, idFider, cPHASE_CNT);
						dm.ExecCommand(sqlInsertParam, idFider, cPHASE_CNT, cbPhase.SelectedIndex + 1);

						// As in the insert branch, errors in the time-zone block are ignored.
						try
						{
							if (cbTimeZone.SelectedItem is TimeZoneInformation)
							{
								// Часовой пояс
								dm.ExecCommand(sqlDeleteParam, idFider, cZONE_NAME);
								dm.ExecCommand(sqlInsertParam, idFider, cZONE_NAME, (cbTimeZone.SelectedItem as TimeZoneInformation).Name);
								dm.ExecCommand(sqlDeleteParam, idFider, cZONE_OFFSET);
								int offset = 0;
								if (TimeZoneInformation.CurrentTimeZone == null)
								{
									offset = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes - (cbTimeZone.SelectedItem as TimeZoneInformation).StandardBias;
								}
								else
								{
									offset = TimeZoneInformation.CurrentTimeZone.StandardBias - (cbTimeZone.SelectedItem as TimeZoneInformation).StandardBias;									
								}
								dm.ExecCommand(sqlInsertParam, idFider, cZONE_OFFSET, offset);
							}
							// Переход на летнее/зимнее время
							dm.ExecCommand(sqlDeleteParam, idFider, cZONE_DST);
							dm.ExecCommand(sqlInsertParam, idFider, cZONE_DST, cbDSLT.Checked ? "1" : "0");
						}
						catch { };

						// 2014.12.10 Добавлена возможность выбора класса точности
						dm.ExecCommand(sqlDeleteParam, idFider, cACCURACY_CLASS_TI);
						dm.ExecCommand(sqlDeleteParam, idFider, cACCURACY_CLASS_TI_S);
						dm.ExecCommand(sqlDeleteParam, idFider, cACCURACY_CLASS_TU);
						dm.ExecCommand(sqlDeleteParam, idFider, cACCURACY_CLASS_TU_S);

						string accur = cbbAccuracyClassTI.Text;
						if (accur.Contains("S"))
						{
							accur = accur.Replace("S", "");
							dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TI_S, "S");
						}
						dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TI, accur);

						accur = cbbAccuracyClassTU.Text;
						if (accur.Contains("S"))
						{
							accur = accur.Replace("S", "");
							dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TU_S, "S");
						}
						dm.ExecCommand(sqlInsertParam, idFider, cACCURACY_CLASS_TU, accur);

						// Выбор типа расчета
						string calcType = cbbTypeCalc.SelectedValue.ToString();

						dm.ExecCommand(sqlDeleteParam, idFider, cCALC_DR_IN);
						// Same rule as for a new fider: type "20" gives 0, otherwise 1 or 2 from
						// rbtApIn.
						int calcDrIn = calcType == "20" ? 0 : (rbtApIn.Checked ? 1 : 2);
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DR_IN, calcDrIn);

						dm.ExecCommand(sqlDeleteParam, idFider, cCALC_DR_OUT);
						int calcDrOut = (calcType == "20" || calcType == "40") ? (rbtApOut.Checked ? 1 : 2) : 0;
						dm.ExecCommand(sqlInsertParam, idFider, cCALC_DR_OUT, calcDrOut);

                         #region Pub
                        if (dm.IsTableExists("utc_journal", "public"))
                        {
                            // Reads the parent of idNode from t_ConfTree, where the add branch
                            // used parentRef directly.
                            int HP = dm.GetNumberNE("select parentref from t_ConfTree where idnode={0}", idNode);
                            string HP_UTC_ID = dm.GetStringNE("select ParamVal from t_NodeParam where idnode={0} and ParamDenom='HP_UTC_ID'", HP);
                            

                            if (HP_UTC_ID.Length > 2)
                            {
                                string sqlGetFirma = string.Format("select dbo.fgetparentnode(idnode, 'FIRMA') from t_conftree where typedenom='FIDER' and objref={0}", idFider);

                                string FIRMA = MainVar.localDM.GetStringNE(sqlGetFirma);
                                DateTime dt = DateTime.Now;
                                string dtStr = dt.ToString("dd.MM.yyyy HH:mm");

                                // Unlike the add branch, DT_START is null here and only DT_MODIFY
                                // carries the timestamp.
                                string sqlInsert = string.Format("insert into dbo.utc_journal (TYPE_BLOCK, IDADDRESS,IDFIDERS,DT_START,DT_END,DT_MODIFY, NAMEFIDER,EICCODE,TYPEFIDER,FIDER_ACTIVITY) " +
                                    "values(2,{0},{1},null,null,convert(datetime, '{2}', 104),'{3}','{4}','{5}',null )",
                                    HP_UTC_ID, idFider, dtStr, name, edEICCode.Text.Replace("'", "''"), (FIRMA ?? "").Replace("'", "''"), dtStr);

                                MainVar.localDM.ExecCommandNE(sqlInsert);
                            }
                        }                                              
                        #endregion
                        break;
                }
				// Runs after the switch in both modes. The EIC code is written in its own update,
				// and only when isEICCode is set.
				if (isEICCode)
				{
					dm.ExecCommand("update t_Fiders set EICCode='{0}' where idFiders={1}", 
						edEICCode.Text.Replace("'", "''"), idFider);
				}
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mSavingError, ex.ToString());
				return false;
            }
            #region Сохранение перетоков П-П
            try
            {
                // NodeId must be set before DeleteParams and SaveParams so both act on this
                // fider's tree node, including one created moments ago.
                addNodeParams.NodeId = idNode;

                // Only the node-parameter delete and save share this transaction; everything
                // written above is already outside it.
                dm.StartTransaction();
                addNodeParams.DeleteParams();

                // A false result also rolls back the delete, so the old node parameters are kept.
                // add() then returns false without showing a message here.
                if (!addNodeParams.SaveParams())
                {
                    dm.RollbackTransaction();
                    return false;
                }

                dm.CommitTransaction();
            }
            catch (Exception ex)
            {
                dm.RollbackTransaction();
                Err.ShowError(CommonResource.cError, CommonResource.errSaveFiderParam, ex.ToString());

                return false;
            }
            #endregion

            #region Добавление/атрибутики тр-ра (при необходимости)
            try
            {
                // Node-level calculation methods and transformer data are stored only for eType 1.
                // Each value is deleted before it is inserted.
                if (eType == 1)
                {
                    // Метод расчета
                    dm.ExecCommand(sqlDeleteNodeParam, idNode, cNEK_DR_IN);
                    // Stores 1 when the first radio button of the pair is checked, otherwise 2;
                    // the same rule applies to the outgoing pair.
                    dm.ExecCommand(sqlInsertNodeParam, idNode, cNEK_DR_IN, (rbtNEKApIn.Checked ? 1 : 2));

                    dm.ExecCommand(sqlDeleteNodeParam, idNode, cNEK_DR_OUT);
                    dm.ExecCommand(sqlInsertNodeParam, idNode, cNEK_DR_OUT, (rbtNEKApOut.Checked ? 1 : 2));

                    // тип тр-ра (9300)
                    dm.ExecCommand(sqlDeleteNodeParam, idNode, "ACC_TRANS_POWER");
                    // SelectedValue is stored as text. SH, DPXX and DPKZ are cleared below, so a
                    // type change leaves no values from the previous type.
                    dm.ExecCommand(sqlInsertNodeParam, idNode, "ACC_TRANS_POWER", cbTransPower.SelectedValue.ToString());

                    // очистим перед добавлением
                    dm.ExecCommand(sqlDeleteNodeParam, idNode, "SH");
                    dm.ExecCommand(sqlDeleteNodeParam, idNode, "DPXX");
                    dm.ExecCommand(sqlDeleteNodeParam, idNode, "DPKZ");

                    // The value "0" stores the type but leaves SH, DPXX and DPKZ absent. Any other
                    // value copies each of them from sp_transparam for that idtrans.
                    if (cbTransPower.SelectedValue.ToString() != "0")
                    {
                        string val = dm.GetStringNE("select paramval from sp_transparam where paramdenom='SH' and idtrans={0}", cbTransPower.SelectedValue.ToString());
                        dm.ExecCommand(sqlInsertNodeParam, idNode, "SH", val);
                        val = dm.GetStringNE("select paramval from sp_transparam where paramdenom='DPXX' and idtrans={0}", cbTransPower.SelectedValue.ToString());
                        dm.ExecCommand(sqlInsertNodeParam, idNode, "DPXX", val);
                        val = dm.GetStringNE("select paramval from sp_transparam where paramdenom='DPKZ' and idtrans={0}", cbTransPower.SelectedValue.ToString());
                        dm.ExecCommand(sqlInsertNodeParam, idNode, "DPKZ", val);
                    }
                }
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mSavingError, ex.ToString());

                return false;
            }
            #endregion

            // Reached only when no stage returned false or threw.
            return true;
        }

		/// <summary>
		/// Приводит введённое число к виду числового литерала SQL
		/// </summary>
		/// <param name="text">Введённый текст</param>
		/// <returns>Число в инвариантной записи</returns>
		private static string NumericText(string text)
		{
			// The comma becomes a point so both decimal marks are accepted, e.g. " 12,50 " becomes
			// "12.50".
			string trimmed = text.Trim().Replace(',', '.');
			if (trimmed.Length == 0)
			{
				// Returns the unquoted SQL keyword null, so callers can place the result straight
				// into a VALUES or SET list.
				return "null";
			}
			// Invariant parsing with NumberStyles.Float allows a sign and an exponent but no group
			// separators. Invalid text throws FormatException, which add() reports as a saving
			// error.
			decimal value = decimal.Parse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture);
			// decimal keeps the scale, so "12.50" comes back as "12.50", while "1e3" comes back as
			// "1000".
			return value.ToString(CultureInfo.InvariantCulture);
		}
        #endregion

        #region Перетоки
		/// <summary>
		/// Изменена закладка
		/// </summary>
		private void TC_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Если источник данных не определен, то загрузка информации
			if (TC.SelectedPage == tabDataSource && grdDS.DataSource == null)
			{
				// A null DataSource on grdDS marks the data-source page as not yet loaded, so its
				// data loads the first time the page opens.
				LoadDSInformation();
			}
		}		
		#endregion

		#region Работа с дополнительными параметрами ТУ
		/// <summary>
		/// Добавление дополнительных данных ТУ
		/// </summary>
		private void AddParamFilling()
		{
			// Reads the incoming balance date and four values from t_fidersparam. The resulting
			// InputRest tracks which of them the user changes, and both writing methods rely on
			// those flags.
			DateTime inDate = dm.GetDateTime("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'", idFider, "TAIL_IN_DATE");
			double inVal1 = dm.GetDouble("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'", idFider, "TAIL_IN_VAL1");
			double inVal2 = dm.GetDouble("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'", idFider, "TAIL_IN_VAL2");
			double inVal3 = dm.GetDouble("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'", idFider, "TAIL_IN_VAL3");
			double inVal4 = dm.GetDouble("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'", idFider, "TAIL_IN_VAL4");

			inputRest = new InputRest(inDate, inVal1, inVal2, inVal3, inVal4, readOnly);
		}
		/// <summary>
		/// Обновление дополнительных параметров ТУ
		/// </summary>
		private void AddParamUpdating()
		{
			// Each value is written only if it changed: a row is inserted when none exists and
			// updated otherwise. Unchanged values keep their stored rows.
			if (inputRest.DateChanged)
			{
				if (!AddParamRecordExists("TAIL_IN_DATE"))
				{
					// The positional insert relies on the table's column order idfiders,
					// paramname, val. The date is formatted with MainVar.cDT.
					dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_DATE", inputRest.Date.ToString(MainVar.cDT));
				}
				else
				{
					dm.ExecCommand("update t_fidersparam set val = '{1}' where idfiders={0} and paramname='TAIL_IN_DATE'", idFider, inputRest.Date.ToString(MainVar.cDT));					
				}
			}
			if (inputRest.Dr1Changed)
			{
				if (!AddParamRecordExists("TAIL_IN_VAL1"))
				{
					dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL1", inputRest.Dr1);
				}
				else
				{
					dm.ExecCommand("update t_fidersparam set val = '{1}' where idfiders={0} and paramname='TAIL_IN_VAL1'", idFider, inputRest.Dr1);	
				}
			}
			if (inputRest.Dr2Changed)
			{
				if (!AddParamRecordExists("TAIL_IN_VAL2"))
				{
					dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL2", inputRest.Dr2);
				}
				else
				{
					dm.ExecCommand("update t_fidersparam set val = '{1}' where idfiders={0} and paramname='TAIL_IN_VAL2'", idFider, inputRest.Dr2);	
				}
			}
			if (inputRest.Dr3Changed)
			{
				if (!AddParamRecordExists("TAIL_IN_VAL3"))
				{
					dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL3", inputRest.Dr3);
				}
				else
				{
					dm.ExecCommand("update t_fidersparam set val = '{1}' where idfiders={0} and paramname='TAIL_IN_VAL3'", idFider, inputRest.Dr3);	
				}
			}
			if (inputRest.Dr4Changed)
			{
				if (!AddParamRecordExists("TAIL_IN_VAL4"))
				{
					dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL4", inputRest.Dr4);
				}
				else
				{
					dm.ExecCommand("update t_fidersparam set val = '{1}' where idfiders={0} and paramname='TAIL_IN_VAL4'", idFider, inputRest.Dr4);
				}
			}
		}
		/// <summary>
		/// Проверяет существование записи в таблице БД
		/// </summary>
		/// <param name="inStr">Имя параметра</param>
		/// <returns>Признак существования записи</returns>
		private bool AddParamRecordExists(string inStr)
		{
			// A row counts as present when the lookup returns a non-empty paramname, so a missing
			// row must come back as an empty string.
			return dm.GetStringNE("select paramname from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, inStr) != string.Empty;
		}
		/// <summary>
		/// Добавление новых параметров
		/// </summary>
		private void AddParamInserting()
		{
			// Returns without writing when the extra-parameter data was never created.
			if (inputRest == null)
			{
				return;
			}
			// No existence check is made because a new fider has no parameter rows yet; only
			// changed values are inserted.
			if (inputRest.DateChanged)
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_DATE", inputRest.Date.ToString(MainVar.cDT));
			}
			if (inputRest.Dr1Changed)
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL1", inputRest.Dr1);
			}
			if (inputRest.Dr2Changed)
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL2", inputRest.Dr2);
			}
			if (inputRest.Dr3Changed)
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL3", inputRest.Dr3);
			}
			if (inputRest.Dr4Changed)
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, "TAIL_IN_VAL4", inputRest.Dr4);
			}
		}
		#endregion

		#region Байпас
		/// <summary>
		/// Добавление записи в журнал байпаса
		/// </summary>
		private void btAddJur_Click(object sender, EventArgs e)
		{
			// Any nextstate other than "ON" is shown as off in the confirmation.
			string sMes = nextstate == "ON" ? CommonResource.cOn : CommonResource.cOff;
			if (MessageBox.Show(this,
				string.Format(CommonResource.mSwitchChange, sMes, dtSwitch.Value.ToString(dtSwitch.CustomFormat)),
				CommonResource.cStateChange, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				// Disabled before the insert so a second click cannot add the same entry again;
				// this handler does not enable it again.
				btAddJur.Enabled = false;
				try
				{
					// edBypass.Tag supplies the bypass fider id. The journal row is written
					// immediately, not when the dialog is saved.
					dm.ExecCommand("insert into t_bypassJournal (idFider, dt, state, idbpfider) " +
						"values ({0},{1},'{2}',{3})", idFider,  MainVar.DateToDateTimeFormat(dtSwitch.Value), nextstate, edBypass.Tag.ToString());
					// chBypass makes the next edit save show the recalculation and log the bypass
					// change.
					chBypass = true;
					btnOK.Enabled = true;
					LoadSwitchJournal();
				}
				catch { };
			}
		}
		/// <summary>
		/// Выбор байпаса
		/// </summary>
		private void btSelBypass_Click(object sender, EventArgs e)
		{
			// A new fider has no id yet, so "0" is passed to the selector.
			string idF = mode == addMode.changeCur ? idFider.ToString() : "0";
			TreeFidersSelect fs = new TreeFidersSelect(dm, 0, false, idF);
			fs.Icon = Resources.ConfIcon;
			if (fs.ShowDialog(this) == DialogResult.OK)
            {               
                object prevTag = edBypass.Tag;
                edBypass.Tag = fs.LastCheckedNode.IdReal;
                edBypass.Text = fs.LastCheckedNode.Text;

                // OK is enabled only when the chosen fider differs from the previous Tag.
                // Comparing through ToString treats the int 0 set by delete and the IdReal values
                // the same way.
                if (prevTag == null || prevTag.ToString() != edBypass.Tag.ToString())
                {
                    btnOK.Enabled = true;
                }
            }
		}
		/// <summary>
		/// Удаляет байпас
		/// </summary>
		private void btDelBypass_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, CommonResource.mDelSwitch, 
				CommonResource.cDelAccept, MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question) == DialogResult.OK)
			{
				// Only the controls are cleared here. The empty Tag and text are what the save
				// path later writes.
				edBypass.Tag = 0;
				edBypass.Text = "";
				btnOK.Enabled = true;
			}
		}
		/// <summary>
		/// Обработчик изменения полей
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void edBypass_TextChanged(object sender, EventArgs e)
		{
			// Deleting needs a selected bypass; adding a journal entry also needs the date picker
			// to be enabled.
			btDelBypass.Enabled = edBypass.Text.Length > 0;
			btAddJur.Enabled = btDelBypass.Enabled && dtSwitch.Enabled;
		}
		/// <summary>
		/// Обработчик изменения даты
		/// </summary>
		private void dtSwitch_ValueChanged(object sender, EventArgs e)
		{
			// MinDate acts as an unset marker: a journal entry can be added only for a later date
			// and only while a bypass is selected.
			btAddJur.Enabled = btDelBypass.Enabled && dtSwitch.Value > dtSwitch.MinDate;
		}
		/// <summary>
		/// Изменение значения даты для байпаса
		/// </summary>
		private void dtSwitch_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		#endregion

	}
}
