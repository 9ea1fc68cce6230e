/*
 * Edits one mail or file exchange task: it fills the form's lookup lists from the database, shows
 * or hides options by the chosen transport's direction and maket, checks the input and writes it
 * back as a MailTaskRecord. Choosing a transport loads its record into currTransport, and that
 * record then drives the direction label, the losses options, the reloaded maket list, control
 * visibility and whether OK is enabled. On OK, Save refreshes selSource, builds the record with
 * GetFromForm, runs its checks in a fixed order, creates the task row in add mode, and then writes
 * every field through SetTaskById. The e-mail buttons edit the receiver list, and the test button
 * sends a throwaway file through the chosen transport.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ComponentFactory.Krypton.Toolkit;
using Common;

namespace Mailer
{
    public partial class AddTask : KryptonForm
    {
        /// <summary>
        /// Fills every lookup combo on the form. Most lists get a leading placeholder with id 0 or
        /// an empty key, so that index 0 means nothing is chosen; SetBtnOkEnable and
        /// btnTestEmail_Click depend on this.
        /// </summary>
        private void RefreshDictionaries()
        {
            cbbMaketClass.Items.Clear();
            string sqlCmd = "select val, paramdescr from t_sysparam where paramname = 'MAKET_CLASS' order by val";
            // The class combo is bound only when the query succeeds. On failure it stays empty,
            // and RefreshMaketTypes then has no SelectedValue to filter on.
            if (dm.ExecQry(ds, "tblClass", sqlCmd))
            {
                cbbMaketClass.DisplayMember = "paramdescr";
                cbbMaketClass.ValueMember = "val";
                cbbMaketClass.DataSource = ds.Tables["tblClass"];
            }
            cbbTransportType.Items.Clear();
            // The transport list is limited to the user's TransportList unless that list is empty
            // or contains "0". For example "3,5" gives "where idtransport in (3,5) ", and "0,3"
            // gives no filter. The trailing space lets the clause join directly onto ORDER BY.
            string strWhere = !string.IsNullOrEmpty(ARM.MainVar.UserInfo.TransportList)
                && !ARM.MainVar.FindInList(ARM.MainVar.UserInfo.TransportList, "0") ? 
                $"where idtransport in ({ARM.MainVar.UserInfo.TransportList}) " : 
                string.Empty;
            sqlCmd = $"SELECT idtransport, transportname FROM ms_transport {strWhere}ORDER BY idtransport";
            if (dm.ExecQry(ds, "tblTransport", sqlCmd))
            {
                // A "--" row with id 0 is inserted at position 0, so a new form starts with no
                // transport chosen and the OK button disabled.
                DataRow row = ds.Tables["tblTransport"].NewRow();
                row["idtransport"] = 0;
                row["transportname"] = "--";
                ds.Tables["tblTransport"].Rows.InsertAt(row, 0);
                cbbTransportType.DisplayMember = "transportname";
                cbbTransportType.ValueMember = "idtransport";
                cbbTransportType.DataSource = ds.Tables["tblTransport"];
                ARM.MainVar.AdjustDropDownWidth(cbbTransportType.ComboBox, "transportname");
            }

            ARM.MainVar.LoadSourceTypes(true, cbListS, ARM.MainVar.SourceGroup.All, true, grbSourceType);
            // The encoding list is bound to the CodePages pairs with "Value" as the shown text.
            // GetFromForm later reads SelectedValue through Convert.ToInt32.
            cbbTextEncoding.DataSource = new System.Windows.Forms.BindingSource(CodePages, null);
            ARM.MainVar.AdjustDropDownWidth(cbbTextEncoding.ComboBox, "Value");
            

            // The first SELECT yields the placeholder with an empty typedenom. The trim syntax is
            // picked by cDB_TYPE: "MS" uses RTRIM(LTRIM()) and any other type uses trim(). Rows
            // whose parenttype is '-1' and the METER, CALCDATA and LINK types are excluded.
            sqlCmd = $@"
SELECT '' as typedenom, '--' as typename
UNION ALL
SELECT typedenom, typename FROM sp_typenode WHERE {(ARM.MainVar.cDB_TYPE == "MS" ? "RTRIM(LTRIM(parenttype))" : "trim(parenttype)")} <> '-1' AND typedenom not in ('METER', 'CALCDATA', 'LINK')";
            // ToDictionary keys on typedenom and throws ArgumentException if the query returns the
            // same typedenom twice.
            var dict = dm.ExecQryNE(sqlCmd)
                .Rows.Cast<DataRow>().ToDictionary(r => r["typedenom"].ToString(),
                r => r["typename"].ToString());
            cbbSendingNodeDenom.DataSource = new System.Windows.Forms.BindingSource(dict, null);
            ARM.MainVar.AdjustDropDownWidth(cbbSendingNodeDenom.ComboBox, "Value");
            // The sending-level combo is bound first, with FIDER included. The selection-level
            // combo is bound after FIDER is removed. Remove does nothing when the key is absent.
            dict.Remove("FIDER");
            cbbSelectNodeDenom.DataSource = new System.Windows.Forms.BindingSource(dict, null);
            ARM.MainVar.AdjustDropDownWidth(cbbSelectNodeDenom.ComboBox, "Value");

            // Node types with idtype below 1000, or exactly 1001, are sorted by name. The constant
            // sort column keeps the ORDER BY shape the same as in the other queries.
            sqlCmd = "select 1 as sort, typedenom, typename from sp_typenode where (idtype<1000 or idtype=1001) order by sort, typename";
            dm.ExecQry(dsCombo, "paramnodetype", sqlCmd, new object[]
            {
                ARM.Properties.CommonResource.cAll,
                ARM.MainVar.OraDual
            });
            cmbUzelTypes.ValueMember = "typedenom";
            cmbUzelTypes.DisplayMember = "typename";
            cmbUzelTypes.DataSource = dsCombo.Tables["paramnodetype"];
        }

        /// <summary>
        /// Reloads the reference-parameter combo for the node type chosen in cmbUzelTypes, skipping
        /// parameters whose denom starts with IBS_. Single quotes in the value are doubled, so O'K
        /// becomes O''K. A null selection becomes typedenom = ''.
        /// </summary>
        private void RefreshUzelTypes()
        {
            string sqlCmd = $@"
select 1 as sort, p.paramdenom, nameparam 
from sp_typenodeparamset as s left join sp_typenodeparam as p on s.paramdenom = p.paramdenom
 where typedenom = '{cmbUzelTypes.SelectedValue?.ToString().Replace("'", "''")}' and p.paramdenom not like 'IBS_%'
   order by sort, nameparam";
            dm.ExecQry(dsCombo1, "tname", sqlCmd);
            cmbUzelSpravka.ValueMember = "paramdenom";
            cmbUzelSpravka.DisplayMember = "nameparam";
            cmbUzelSpravka.DataSource = dsCombo1.Tables["tname"];
            // The selection handler is called by hand with null sender and args after rebinding,
            // so that handler must accept nulls.
            cmbUzelSpravka_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Reloads the makets of the selected class. selectId is the maket to keep selected, and
        /// int.MinValue means there is no preference.
        /// </summary>
        private void RefreshMaketTypes(int selectId = int.MinValue)
        {
            // DataSource has to be cleared before Items.Clear, because WinForms throws when Items
            // is changed while a data source is bound.
            cbbMaketTypes.DataSource = null;
            cbbMaketTypes.Items.Clear();
            // When the database flags IsDisablePokazIsSQLFields and the task is receiving, makets
            // with is_sql of 1 or more are left out.
            string sqlCmd = $"SELECT idmaket, maketname FROM ms_maket " +
                $"WHERE cast(idclass as integer) = {cbbMaketClass.SelectedValue}{(ARM.Program.dbManager.IsDisablePokazIsSQLFields && !IsSending ? $" AND is_sql < 1" : string.Empty)} ORDER BY idmaket";
            DataTable dt = dm.ExecQryNE(sqlCmd);
            // If the query returns null, the combo stays unbound and empty, and OK stays disabled.
            if (dt != null)
            {
                DataRow row = dt.NewRow();
                row["maketname"] = "--";
                row["idmaket"] = 0;
                dt.Rows.InsertAt(row, 0);
                cbbMaketTypes.DisplayMember = "maketname";
                cbbMaketTypes.ValueMember = "idmaket";
                cbbMaketTypes.DataSource = dt;
                ARM.MainVar.AdjustDropDownWidth(cbbMaketTypes.ComboBox, "maketname");

                // The requested maket is kept when it exists in the new list. Otherwise, if the
                // placeholder is selected and at least one real maket exists, the first real one
                // is picked. For example, with CurrMaket = 9 and class A containing 9, maket 9
                // stays selected. After switching to a class without maket 9, index 1 is selected.
                // A list holding only "--" stays at index 0.
                if (selectId != int.MinValue && dt.Select($"idmaket = {selectId}")?.Length > 0)
                {
                    cbbMaketTypes.SelectedValue = selectId;
                }
                else if (cbbMaketTypes.SelectedIndex == 0 && cbbMaketTypes.Items.Count > 1)
                {
                    cbbMaketTypes.SelectedIndex = 1;
                }
            }
        }

        // Преобразование данных со всех элементов формы
        private MailTaskRecord GetFromForm()
        {
            // selSource is a comma-separated list of source types, and its first entry is the
            // record's SourceType; "3,7" gives 3. Save and the test button reject an empty
            // selSource before calling this method.
            int sourceType = Convert.ToInt32(selSource.Split(',')[0]);
            // Several mappings are not one to one. H25AtNaturalPosition is the inverse of its
            // checkbox. Losses index 0 means none, 1 means UseLoss and 2 means LossOnly. Unchecked
            // direction and quadrant boxes store 0. UseESign has three states from two checkboxes.
            // Slaves are joined as "id:num|id:num". Values guarded by IsTag() are false when their
            // control was not shown. An empty decimal separator gives '\0'. ReportTime comes from
            // the owner, or from its active MDI child.
            MailTaskRecord result = new MailTaskRecord
            {
                ReportTime = (Owner as Makets ?? Owner?.ActiveMdiChild as Makets).immediatelyReportTime, // Mono makes the MDI parent the owner of a dialog shown by an MDI child
                TaskName = txtTaskName.Text, //  Имя задачи
                MaketId = CurrMaket, //  Id макета
                TransportId = Convert.ToInt32(cbbTransportType.SelectedValue), // Id типа файлового обмена
                IsActive = chbIsActive.Checked, // Признак активности задачи
                FileMask = txtFileMask.Text, // Маска имени файла
                ObjectId = txtObjectID.Text, // Имя объекта в MeterDB
                SortNum = int.TryParse(txtSortNum.Text, out int sortNum) ? sortNum : 0, // Номер по порядку в списке
                UseKoef = chbKoef.Checked, // Использовать коэффициенты при запросах
                SendFullDataOnly =
                    chbFullDataSending
                        .Checked, // Использовать только профильные данные (Информация о полноте профильных данных)
                Without4950HH = chbWithout49_50HalfHour.Checked, // Исключить данные ПК 49:50
                H25AtNaturalPosition = !chbH25AtNaturalPosition
                    .Checked, // H25 располагается в соответствии с естественным порядком
                FinalColon = chbFinalColon.Checked, // Завершить каждую строку точкой с запятой
                FinalCR = chbFinalCR.Checked, // Завершить каждую строку символами Carriage Return и Line Feed
                EnergyUnit = rbtKWt.Checked ? EnergyUnits.KWt : EnergyUnits.MWt, // Единицы измерение энергии
                UseLoss = cbbLossesUseType.SelectedIndex == 1, // Использовать выбранную потерю
                LossOnly = cbbLossesUseType.SelectedIndex >= 2, // Только потери
                DateMask = txtDateMask.Text, // Маска дат
                DecimalSeparator = txtDecimalSeparator.Text.FirstOrDefault(), // Разделитель десятичной части
                ZeroValue = txtZeroValue.Text, // Нуль
                NullValue = txtNullValue.Text, // Значение нет данных
                IsForecast = chbForecast.IsTag() && chbForecast.Checked, // Прогноз (true)/факт (false)
                DisablePokazRecalc = chbDisablePokazRecalc.IsTag() && chbDisablePokazRecalc.Checked, // Отключить пересчет показаний
                TextEncoding = Convert.ToInt32(cbbTextEncoding.SelectedValue), // Кодировка текста 
                RoundingType = (ERoundType) cbbRoundType.SelectedIndex, // Округление
                RoundingPlace = Convert.ToInt32(nudRoundPlace.Value), // Разрядность округления
                NumberMask = txtNumberMask.Text, // Маска чисел
                DrMask = new DirectionMask
                {
                    DrAPlus = chbDirAPlus.Checked ? Convert.ToInt32(nudDirAPlus.Value) : 0,
                    DrAMinus = chbDirAMinus.Checked ? Convert.ToInt32(nudDirAMinus.Value) : 0,
                    DrRPlus = chbDirRPlus.Checked ? Convert.ToInt32(nudDirRPlus.Value) : 0,
                    DrRMinus = chbDirRMinus.Checked ? Convert.ToInt32(nudDirRMinus.Value) : 0
                },
                QuadrantMask = new QuadrantMask
                {
                    ROne = chbROne.Checked ? Convert.ToInt32(nudROne.Value) : 0,
                    RTwo = chbRTwo.Checked ? Convert.ToInt32(nudRTwo.Value) : 0,
                    RThree = chbRThree.Checked ? Convert.ToInt32(nudRThree.Value) : 0,
                    RFour = chbRFour.Checked ? Convert.ToInt32(nudRFour.Value) : 0
                },
                SourceType = sourceType, // Тип источника данных
                RawIdAsGroupId = !chbNonUseRawIDasGroupID.Checked, // Всегда использовать ID точки экспорта как ID ГТ
                EmailSubject = txtEmailSubject.Text, // Заголовок сообщения
                EmailBodyText = textEmailInbody.Text, // Текст письма
                EmailAddressList = EmailListToString(), // Адреса получателей
                UseESign = cbUseESign.Checked ? (chbKeepOriginalFile.Checked ? UseESingType.UseNewFile : UseESingType.UseSameFile) : UseESingType.NotUse, // Использовать ЭП/Не использовать оригинальный файл
                ESignId = Convert.ToInt32(edESign.Tag?.ToString()), // Отделённая подпись
                IsComplicated = chbComplicatedMaketLeader.Checked,
                SlavesListValue = string.Join("|", grdSlaveList.Rows.Cast<DataGridViewRow>()
                    .Select(r => $"{r.Cells["cId"].Value}:{r.Cells["cNumInList"].Value}")), // Список ведомых
                ConvertToPDF = chbConvertToPDF.Checked, // Конвертировать в PDF
                UseTemplateParser = chbUseTemplateParser.Checked, // Отображать отчёт в виде html-формы;
                SelectNodeDenom = cbbSelectNodeDenom.SelectedValue?.ToString(), // Уровень выборки данных
                SendingNodeDenom = cbbSendingNodeDenom.SelectedValue?.ToString(), // Уровень узла отправки данных
                CreateAddFileFidersFromRP = chbCreateAddFileFidersFromRP.IsTag() && chbCreateAddFileFidersFromRP.Checked, // Формировать доп. файлы для РП
                AddFileUseESign = chbCreateAddFileFidersFromRP.Checked && chbAddFileUseESign.Checked,
                AddFileESignId = chbCreateAddFileFidersFromRP.Checked && chbAddFileUseESign.Checked
                    ? Convert.ToInt32(txtAddFileESign.Tag?.ToString())
                    : 0, // Отделённая подпись
                RevertDr = chbRevertDr.Checked, // Обратный подсчёт Есть/От
                AutoCompensation = chbAutoCompensation.Checked, // Автокомпенсация
                TypeChooseMaketList = Convert.ToInt16(chkbListMaket.Checked), //Исключить по признаку
                ChooseRuleMaketList = cmbChooseRule.SelectedIndex, //Правило
                ChooseUzelMakeList = Convert.ToString(cmbUzelTypes.SelectedValue),  // Узел
                ChooseUzelSprav = Convert.ToString(cmbUzelSpravka.SelectedValue), // Справочный параметр
                ChooseSpravValue = chValDopParam, // Значения справочного параметра
                DataSourcesMaketList = selSource,
                DeepDaysForHistory = chbFormMaketsPrevios.Checked ? Convert.ToInt16(numDays.Value) : 0
            };
            // EmailParamDenom is filled only when a sending node level is chosen. The "--"
            // placeholder has an empty key and leaves the field unset.
            if (!string.IsNullOrEmpty(result.SendingNodeDenom))
            {
                result.EmailParamDenom = this.txtEmailParamDenom.Text;
            }
            return result;
        }

        /// <summary>
        /// Each optional control gets the same boolean in Tag as in Visible. Later checks read
        /// IsTag() on these controls rather than Visible.
        /// </summary>
        private void ShowAdditionalTab()
        {
            tsChannelsWork.Enabled = IsSending;
            // The pokaz-recalc switch shows only when it is not hidden by
            // IsHideDisablePokazRecalc, the database has the SQL fields, and the task is
            // receiving.
            bool visible = !IsHideDisablePokazRecalc && ARM.Program.dbManager.IsDisablePokazIsSQLFields && !IsSending;
            chbDisablePokazRecalc.Tag = chbDisablePokazRecalc.Visible = visible;
            chbUseTemplateParser.Tag = chbUseTemplateParser.Visible = IsTemplate && IsSending;
            // This line reads chbUseTemplateParser.Checked, so it must follow the line that sets
            // the template checkbox's Tag and visibility.
            chbConvertToPDF.Tag = chbConvertToPDF.Visible = IsSending && chbUseTemplateParser.Checked;
            cbbSelectNodeDenom.Tag = cbbSelectNodeDenom.Visible = lblSelectNodeDenom.Visible =
                IsSending && chbUseTemplateParser.Checked;
            cbbSendingNodeDenom.Tag = cbbSendingNodeDenom.Visible = lblSendingNodeDenom.Visible =
                chbUseTemplateParser.Checked;

            // ShowEmailParamDenom runs before useNodes is computed, because useNodes reads the Tag
            // of txtEmailParamDenom.
            ShowEmailParamDenom();

            var useTemplate = chbUseTemplateParser.IsTag() || chbConvertToPDF.IsTag();
            var useNodes = cbbSelectNodeDenom.IsTag() || cbbSendingNodeDenom.IsTag() || txtEmailParamDenom.IsTag();
            grbMaketMaking.Visible = useTemplate;
            grbNodes.Visible = useNodes;

            chbCreateAddFileFidersFromRP.Tag = chbCreateAddFileFidersFromRP.Visible = IsSending;
            // The additional-file parameters group shows only for sending tasks where the RP
            // additional-files box is ticked.
            grbAddFileParams.Tag = grbAddFileParams.Visible =
                chbCreateAddFileFidersFromRP.IsTag() && chbCreateAddFileFidersFromRP.Checked;

            // The additional tab appears only when at least one control directly inside
            // flowLayoutPan has its Tag set.
            tsAdditional.Visible = flowLayoutPan.Controls.Cast<Control>().Any(c => c.IsTag());
        }

        /// <summary>
        /// Visibility depends on the maket id and direction. The raw-ID option appears only for
        /// makets 30817 and 9 on receiving tasks, the encoding only for maket 1 on receiving tasks,
        /// and the forecast for templates or receiving tasks.
        /// </summary>
        private void ShowHideControls()
        {
            chbNonUseRawIDasGroupID.Visible = cbbTransportType.SelectedValue != null 
                                              && cbbMaketTypes.SelectedValue != null
                                              && (CurrMaket == 30817 || CurrMaket == 9) && !IsSending;
            lblTextEncoding.Visible = cbbTextEncoding.Visible = CurrMaket == 1 && !IsSending;
            chbForecast.Tag = chbForecast.Visible = IsTemplate || !IsSending;

            ShowAdditionalTab();
        }

        private void SetBtnOkEnable()
        {
            // Index 0 in both combos is the "--" placeholder, so a real maket and a real transport
            // must be chosen, along with a non-blank name and object id.
            btnOK.Enabled = !string.IsNullOrEmpty(txtTaskName.Text.Trim()) &&
                            !string.IsNullOrEmpty(txtObjectID.Text.Trim())
                            && cbbMaketTypes.SelectedIndex > 0 && cbbTransportType.SelectedIndex > 0;
        }

        /// <summary>
        /// Returns true only after the record is stored. On each failed check it logs to the
        /// console, shows an error and returns false, which leaves the dialog open.
        /// </summary>
        private bool Save()
        {
            // getStringSource refreshes selSource, which GetFromForm parses, so it must run first.
            getStringSource();
            if (selSource == string.Empty)
            {
                Common.WWErrors.ToConsole(1, 0,
                    ARM.Properties.CommonResource.mAttention + " " + ARM.Properties.CommonResource.errDataSource);
                ARM.Err.ShowError(ARM.Properties.CommonResource.mAttention,
                    ARM.Properties.CommonResource.errDataSource);
                return false;
            }
            MailTaskRecord rec = GetFromForm();
            if (!IsSending)
            {
                // The 49:50 half-hour exclusion is forced off for receiving tasks, whatever the
                // checkbox holds.
                rec.Without4950HH = false;
            }
            if (!DirectionsQuadrantsCheck())
            {
                Common.WWErrors.ToConsole(1, rec.TransportId,
                    ARM.Properties.CommonResource.mAttention + " " + ARM.Properties.CommonResource.cWarnDoubleDir);
                ARM.Err.ShowError(ARM.Properties.CommonResource.mAttention,
                    ARM.Properties.CommonResource.cWarnDoubleDir);
                return false;
            }
            else
            if (((int)Common.MaketTypes.Maket_UPPD) == rec.MaketId)
            {
                // The UPPD check runs only when the direction and quadrant check has passed. The
                // maket must use a transport of type 1. With no transport record, the type counts
                // as 0 and the save is refused.
                if (((int?)CurrTr?.TransportType ?? 0) != 1)
                {
                    Common.WWErrors.ToConsole(1, rec.TransportId, ARM.Properties.CommonResource.cWatnUPPDOff);
                    ARM.Err.ShowError(ARM.Properties.CommonResource.cWarning + "!",
                        ARM.Properties.CommonResource.cWatnUPPDOff2);
                    return false;
                }
            }
            // The mask is either a prefix of + 0 # $ ; then a dot and a fraction part, or a single
            // run with no such split. Inside a character class, +-0 is a range from '+' to '0', so
            // ',', '-', '.' and '/' are accepted there too. For example "#0.00" passes and "abc"
            // fails.
            if (!Regex.IsMatch(txtNumberMask.Text, "(^[+0#$;]*\\.[+-0#]*$)|(^[+-0#$;]*$)"))
            {
                Common.WWErrors.ToConsole(1, rec.TransportId, ARM.Properties.CommonResource.cWarnNumberMask);
                ARM.Err.ShowError(ARM.Properties.CommonResource.cWarning + "!",
                    ARM.Properties.CommonResource.cWarnNumberMask2);
                return false;
            }

            // A wildcard in the file name mask is refused for sending tasks unless the maket id is
            // 11.
            if (rec.FileMask.Contains("*") && IsSending && rec.MaketId != 11)
            {
                Common.WWErrors.ToConsole(1, rec.TransportId, ARM.Properties.CommonResource.cWarnMetaSimb);
                ARM.Err.ShowError(ARM.Properties.CommonResource.cWarning + "!",
                    ARM.Properties.CommonResource.cWarnMetaSimb2);
                return false;
            }

            // The parsed order number res is passed to AddNewTask. GetFromForm would quietly use
            // 0, but this check stops the save before that matters.
            if (!int.TryParse(txtSortNum.Text, out int res))
            {
                Common.WWErrors.ToConsole(1, rec.TransportId, ARM.Properties.CommonResource.mEnterNpp);
                ARM.Err.ShowError(ARM.Properties.CommonResource.cError,
                    ARM.Properties.CommonResource.mEnterNpp);
                return false;
            }

            // In add mode a blank mask triggers a prompt to use maketDefaultMask. Answering No
            // aborts the save, and Yes writes the default into the record.
            if (mode == ARM.addMode.addNew)
            {
                if (string.IsNullOrEmpty(txtFileMask.Text.Trim()))
                {
                    if (MessageBox.Show(this, string.Format(ARM.Properties.CommonResource.cWarnMaketDefaultMask, maketDefaultMask),
                            ARM.Properties.CommonResource.cWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return false;
                    }

                    rec.FileMask = maketDefaultMask;
                }
                // Only the parent, the order number and an empty string go into the new row.
                // SetTaskById writes every other field below, using the taskId stored here.
                taskId = ARM.Program.dbManager.AddNewTask(
                    parentRef,
                    res, ""
                );
                if (taskId > 0)
                {
                    ARM.Program.dbManager.AddURMaketListElement(taskId);
                }
            }
            else
            if (maketDefaultMask == rec.FileMask && MessageBox.Show(this, string.Format(ARM.Properties.CommonResource.cWarnMaketDefaultMask, maketDefaultMask),
                                                                    ARM.Properties.CommonResource.cWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                // In edit mode a mask equal to the default must be confirmed again, and a refusal
                // cancels the save.
                return false;
            }

            // Both modes end in this single write of the whole record.
            if (!ARM.Program.dbManager.SetTaskById(rec, taskId))
            {
                Common.WWErrors.ToConsole(1, rec.TransportId, ARM.Properties.CommonResource.cWarning + "!" + ARM.Properties.CommonResource.cDataNotSave);
                ARM.Err.ShowError(ARM.Properties.CommonResource.cWarning + "!",
                    ARM.Properties.CommonResource.cDataNotSave);
                return false;
            }

            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // NewMaketName is set only after a successful save, right before the dialog closes
            // with OK.
            if (!Save()) return;
            DialogResult = DialogResult.OK;
            NewMaketName = txtTaskName.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btMakeMask_Click(object sender, EventArgs e)
        {
            // The mask editor starts from the current name, the shown maket name and the current
            // mask. Only an OK result replaces the mask and raises hasBeenChangedManually.
            using (var maskControl = new ARM.MaskEditF(txtTaskName.Text, cbbMaketTypes.Text,
                    txtFileMask.Text, true))
            {
                if (maskControl.ShowDialog(this) == DialogResult.OK)
                {
                    txtFileMask.Text = maskControl.Mask;
                    hasBeenChangedManually = true;
                }
            }
        }

        /// <summary>
        /// Choosing a transport loads its record, then updates the direction display and losses
        /// list, the direction-dependent checkboxes, the maket list (keeping CurrMaket where
        /// possible), visibility, and the OK state, in that order.
        /// </summary>
        private void cbbTransportType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbbTransportType.SelectedValue == null) return;
            currTransport =
                ARM.Program.dbManager.GetTransportRecord(
                    Convert.ToInt32(cbbTransportType.SelectedValue)
                );
            SetMaketDirection(CurrTr?.Direction);
            // With no transport record the direction counts as receiving, so the "only loss"
            // choice is removed.
            SetLossesUseType(CurrTr?.Direction ?? TransferDirections.RECEIVING);
            if (CurrTr != null)
            {
                if (IsSending)
                {
                    chbWithout49_50HalfHour.Enabled = true;
                    chbH25AtNaturalPosition.Enabled = true;
                }
                else
                {
                    // Receiving tasks have the 49:50 option turned off and H25 checked. Because
                    // GetFromForm inverts H25, they store H25AtNaturalPosition = false.
                    chbWithout49_50HalfHour.Enabled = false;
                    chbWithout49_50HalfHour.Checked = false;
                    chbH25AtNaturalPosition.Enabled = false;
                    chbH25AtNaturalPosition.Checked = true;
                }
            }

            RefreshMaketTypes(CurrMaket);
            ShowHideControls();
            SetBtnOkEnable();
        }

        /// <summary>
        /// A null direction shows the undefined text and hides the arrow image. SENDING shows the
        /// MSTASKOUT image and any other direction shows MSTASKIN.
        /// </summary>
        private void SetMaketDirection(TransferDirections? dir)
        {
            if (dir != null)
            {
                lblDirection.Text = DirectionToString(dir.Value);
                imgDirection.Image = (dir == TransferDirections.SENDING)
                    ? ARM.MainVar.ilConfTree.Images["MSTASKOUT"]
                    : ARM.MainVar.ilConfTree.Images["MSTASKIN"];
            }
            else
            {
                lblDirection.Text = ARM.Properties.CommonResource.txtIndefin;
            }
            imgDirection.Visible = dir != null;
        }

        /// <summary>
        /// The losses combo keeps two base items, with a third "only loss" item for sending tasks
        /// only. The count checks make repeat calls harmless: going from sending to receiving
        /// removes index 2 once.
        /// </summary>
        private void SetLossesUseType(TransferDirections dir = TransferDirections.RECEIVING)
        {
            if (dir == TransferDirections.SENDING)
            {
                if (cbbLossesUseType.Items.Count < 3)
                {
                    cbbLossesUseType.Items.Add(ARM.Properties.CommonResource.itOnlyLoss);
                }
            }
            else 
            { 
                if (cbbLossesUseType.Items.Count > 2)
                {
                    cbbLossesUseType.Items.RemoveAt(2);
                }
            }
        }

        private void btnAddEmail_Click(object sender, EventArgs e)
        {

            // Text is split on ';' with empty parts dropped, each part is trimmed, and addresses
            // already in the list are skipped. "a@x; b@y;" gives two entries.
            string[] EmailItems = ARM.ClassExtentions.SplitRemoveEmpty(txtEmailReceiver.Text, ";")
                .Select(m=>m.Trim())
                .Where(m=> !lstEmailReceivers.Items.Contains(m))
                .ToArray();

            // If any new address fails CheckAddress, none are added and the typed text stays for
            // correction.
            if (EmailItems.Any(m => !MailServ.Sender.CheckAddress(m, out _)))
            {
                ARM.Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.errEmail);
                return;
            }

            lstEmailReceivers.Items.AddRange(EmailItems);
            txtEmailReceiver.Clear();
            txtEmailReceiver.Focus();
        }

        private void btnRemoveEmail_Click(object sender, EventArgs e)
        {
            // Nothing happens when no entry is selected.
            if (lstEmailReceivers.SelectedIndex >= 0)
            {
                lstEmailReceivers.Items.RemoveAt(lstEmailReceivers.SelectedIndex);
            }
        }

        private void btnCopyAddresses_Click(object sender, EventArgs e)
        {
            // Copies the list through EmailListToString into the shared config buffer and saves
            // the config, so Paste can read it later.
            ARM.Config.Instance.MaketsAddressesBuffer = EmailListToString();
            ARM.Config.Instance.Save();
        }

        private void btnPasteAddresses_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ARM.Config.Instance.MaketsAddressesBuffer.Trim()))
            {
                // Adds the buffered addresses that are not already in the list.
                lstEmailReceivers.Items.AddRange(ARM.ClassExtentions.SplitRemoveEmpty(ARM.Config.Instance.MaketsAddressesBuffer, ";")
                    .Where(m => !lstEmailReceivers.Items.Contains(m)).ToArray());
            }
        }

        private void txtFileMaskTaskName_TextChanged(object sender, EventArgs e)
        {
            SetBtnOkEnable();
        }

        /// <summary>
        /// Sends a test message through the chosen transport. It needs a real transport and at
        /// least one data source, builds the record as Save would, and reports success only if both
        /// sending and closing the connection module succeed.
        /// </summary>
        private void btnTestEmail_Click(object sender, EventArgs e)
        {
            if (cbbTransportType.SelectedIndex < 1)
            {
                MessageBox.Show(ARM.Properties.CommonResource.txtSelTransport);
                TC.SelectedIndex = 0;
                cbbTransportType.Focus();
                return;
            }

            getStringSource();
            if (selSource == string.Empty)
            {
                MessageBox.Show(ARM.Properties.CommonResource.errDataSource);
                cbListS.Focus();
                return;
            }

            MailTaskRecord mailRec = GetFromForm();
            var rez = true;
            var mailSender = new MailServ.Sender();
            // Test.txt in the startup folder is created when missing and deleted at the end, but
            // only on paths that reach the end.
            string test_output_file = System.IO.Path.Combine(Application.StartupPath,"Test.txt");
            if (!File.Exists(test_output_file))
            {
                StreamWriter sw = new StreamWriter(test_output_file);
                sw.WriteLine("This is test file for e-mail checking.");
                sw.Close();
            }

            // If the connection module fails to start, the method returns before sending and the
            // test file is not deleted.
            if (!ARM.Dispatcher.CExternExecModules.ProcessStartConnModule(CurrTr?.TransportId ?? 0))
            {
                ARM.Err.ShowError(ARM.Properties.CommonResource.mAttention, ARM.Properties.CommonResource.errWorkConnectModule);
                return;
            }

            // For transports that send the file in the message body, the file's text is read and
            // passed as the body. Otherwise an empty body is sent with the file.
            if (CurrTr?.EmailInBody ?? false)
            {
                if (File.Exists(test_output_file))
                {
                    StreamReader leaderFile =
                        new StreamReader(new FileStream(test_output_file, FileMode.Open));
                    var text = leaderFile.ReadToEnd();
                    leaderFile.Close();
                    mailSender.Sending(CurrTr.Value, mailRec, text, test_output_file, null);
                    rez &= mailSender.SendingResult;
                }
                else
                {
                    ARM.Err.ShowError(ARM.Properties.CommonResource.mAttention,
                        ARM.Properties.CommonResource.txtNoSendingData);
                }
            }
            else
            {
                mailSender.Sending(CurrTr.Value, mailRec, string.Empty, test_output_file, null);
                rez &= mailSender.SendingResult;
            }
            // The connection module is always finished after a send attempt, and a failure there
            // also turns the result into the bad-check message.
            rez &= ARM.Dispatcher.CExternExecModules.ProcessFinishConnModule(CurrTr?.TransportId ?? 0);
            MessageBox.Show(rez ? ARM.Properties.CommonResource.logCheckEmailOK : ARM.Properties.CommonResource.logCheckEmailBad, ARM.Properties.CommonResource.mAttention);
            if (File.Exists(test_output_file))
                File.Delete(test_output_file);
        }

        private void txtEmailReceiver_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing space commits the typed addresses as if the add button were clicked.
            if (e.KeyChar == ' ')
                btnAddEmail_Click(this.btnAddEmail, new EventArgs());
        }
    }
}
