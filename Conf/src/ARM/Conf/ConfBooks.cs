/*
 * Declares the reference books of the configuration menus. Each class hands ConfVocab (or
 * ListVocab or SysParamVocab) its read-only and choose flags, caption, table, key column, select
 * text and column captions, then sets the insert, update and delete statements used for its rows.
 * In those statements @pN follows a column's position in the select, so @p0 is always the first
 * column. Books whose select starts with the constant column k turn AutoKey off, never bind @p0,
 * and find rows through the key columns in their @oN placeholders. Some books override NewRow to
 * fill a column that has no caption, and two encrypt a clear password column before the base
 * writes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    // Reference books of Conf's menus, each a ConfVocab on the table its code reads.

    /// <summary>Tree node types (sp_typenode); ParentType lists the allowed parent type ids between spaces.</summary>
    public class TypeNodes : ConfVocab
    {
        /// <summary>
        /// The caller's ReadOnly can only add a restriction: the book is read-only when either it
        /// or MainVar.ConfReadOnly is set, as in every ConfVocab and ListVocab here.
        /// </summary>
        public TypeNodes(bool ReadOnly)
            : base(ReadOnly || MainVar.ConfReadOnly, false, CommonResource.mnTypeConfNode, "sp_typenode", "idtype",
                "select idtype, typedenom, typename, parenttype from sp_typenode order by idtype",
                CommonResource.spSymbolic, CommonResource.cTypeName, CommonResource.cParentNode)
        {
            InsStr = "insert into sp_typenode (idtype, typedenom, typename, parenttype) values (@p0, @p1, @p2, @p3)";
            UpdStr = "update sp_typenode set typedenom = @p1, typename = @p2, parenttype = @p3 where idtype = @p0";
            // The delete also requires that no t_conftree node uses the type. @o1 is typedenom,
            // second in the select, so a type still in the tree stays in place and the statement
            // matches no row.
            DelStr = "delete from sp_typenode where idtype = @p0 and not exists (select 1 from t_conftree where typedenom = @o1)";
        }
    }

    /// <summary>Hourly coefficients per coefficient type (t_pntkoef, read by Recalc).</summary>
    public class PNTKoef : ConfVocab
    {
        public PNTKoef(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnPNTKoef, "t_pntkoef", "k",
                "select 0 as k, idtypekoef, dt, h_num, val from t_pntkoef order by idtypekoef, dt, h_num",
                CommonResource.lblType, CommonResource.cDate, CommonResource.lblNum, CommonResource.cValue)
        {
            // k is the constant 0 that the select names as key, so it tells rows apart by nothing.
            // With AutoKey off the statements skip @p0, and a row is the triple idtypekoef, dt,
            // h_num.
            AutoKey = false;
            InsStr = "insert into t_pntkoef (idtypekoef, dt, h_num, val) values (@p1, @p2, @p3, @p4)";
            // The where clause takes the triple from @o1..@o3 while @p1..@p3 carry the new values,
            // so an edit that moves a value to another type, date or hour still reaches the row it
            // started from.
            UpdStr = "update t_pntkoef set idtypekoef = @p1, dt = @p2, h_num = @p3, val = @p4 where idtypekoef = @o1 and dt = @o2 and h_num = @o3";
            DelStr = "delete from t_pntkoef where idtypekoef = @o1 and dt = @o2 and h_num = @o3";
        }
    }

    /// <summary>Dates per date type (t_vocdate, read by Recalc; types in sp_typedate).</summary>
    public class VocDate : ConfVocab
    {
        public VocDate(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnVocDate, "t_vocdate", "k",
                "select 0 as k, idtypedate, dateval from t_vocdate order by idtypedate, dateval",
                CommonResource.lblType, CommonResource.cDate)
        {
            // Same k scheme as PNTKoef: the pair idtypedate, dateval identifies a row and is
            // matched through @o1 and @o2 in update and delete.
            AutoKey = false;
            InsStr = "insert into t_vocdate (idtypedate, dateval) values (@p1, @p2)";
            UpdStr = "update t_vocdate set idtypedate = @p1, dateval = @p2 where idtypedate = @o1 and dateval = @o2";
            DelStr = "delete from t_vocdate where idtypedate = @o1 and dateval = @o2";
        }
    }

    /// <summary>Companies of one type (ibs_company.typecomp, see TypeCompany).</summary>
    public class VocCompany : ConfVocab
    {
        /// <summary>
        /// The typecomp that every row of this book carries, fixed for the book's lifetime.
        /// </summary>
        readonly int typeComp;

        /// <summary>
        /// The type is formatted into the select, so typeComp 3 gives "where typecomp = 3" and the
        /// book lists only that type. The Choose flag goes to the base unchanged.
        /// </summary>
        public VocCompany(DM dm, int typeComp, bool Choose)
            : base(MainVar.ConfReadOnly, Choose, CommonResource.tabEnterprise, "ibs_company", "idcomp",
                string.Format("select idcomp, namecomp, descr, npp, typecomp from ibs_company where typecomp = {0:G} order by npp", typeComp),
                CommonResource.cName, CommonResource.fDescr, CommonResource.lblNum)
        {
            this.typeComp = typeComp;
            InsStr = "insert into ibs_company (idcomp, namecomp, descr, npp, typecomp) values (@p0, @p1, @p2, @p3, @p4)";
            // typecomp is left out of the update, so a company keeps its type through any edit
            // made in this book.
            UpdStr = "update ibs_company set namecomp = @p1, descr = @p2, npp = @p3 where idcomp = @p0";
            DelStr = "delete from ibs_company where idcomp = @p0";
        }

        public override void NewRow()
        {
            base.NewRow();
            ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["typecomp"] = typeComp;
        }
    }

    /// <summary>Tariffs: the companies LoadTariffTree reads (suppliers 1, transit 2, totals 8).</summary>
    public class Tariff : ConfVocab
    {
        /// <summary>
        /// Unlike VocCompany, the type is an edited column. Types 1, 2 and 8 are listed together,
        /// ordered by type then npp. The update may move a company to any type, including one
        /// outside the filter.
        /// </summary>
        public Tariff()
            : base(MainVar.ConfReadOnly, false, CommonResource.txtCustomRate, "ibs_company", "idcomp",
                "select idcomp, namecomp, descr, typecomp, npp from ibs_company where typecomp in (1, 2, 8) order by typecomp, npp",
                CommonResource.cName, CommonResource.fDescr, CommonResource.lblType, CommonResource.lblNum)
        {
            InsStr = "insert into ibs_company (idcomp, namecomp, descr, typecomp, npp) values (@p0, @p1, @p2, @p3, @p4)";
            UpdStr = "update ibs_company set namecomp = @p1, descr = @p2, typecomp = @p3, npp = @p4 where idcomp = @p0";
            DelStr = "delete from ibs_company where idcomp = @p0";
        }
    }

    /// <summary>Power (1) or measuring (2) transformers (sp_trans.typetrans).</summary>
    public class VocTrans : ConfVocab
    {
        readonly int typeTrans;

        /// <summary>
        /// typeTrans 1 picks the power caption and any other value the measuring one. The select
        /// filters by the same number, for example 2 gives "where typetrans = 2".
        /// </summary>
        public VocTrans(DM dm, int typeTrans)
            : base(MainVar.ConfReadOnly, false, typeTrans == 1 ? CommonResource.vocTransPower : CommonResource.vocTransVolt, "sp_trans", "idtrans",
                string.Format("select idtrans, nametrans, npp, typetrans from sp_trans where typetrans = {0:G} order by npp, nametrans", typeTrans),
                CommonResource.cName, CommonResource.lblNum)
        {
            this.typeTrans = typeTrans;
            InsStr = "insert into sp_trans (idtrans, nametrans, npp, typetrans) values (@p0, @p1, @p2, @p3)";
            // typetrans stays out of the update, as typecomp does in VocCompany, so a transformer
            // keeps its kind.
            UpdStr = "update sp_trans set nametrans = @p1, npp = @p2 where idtrans = @p0";
            DelStr = "delete from sp_trans where idtrans = @p0";
        }

        /// <summary>
        /// As in VocCompany.NewRow, the new row gets the book's typetrans, which has no caption of
        /// its own.
        /// </summary>
        public override void NewRow()
        {
            base.NewRow();
            ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["typetrans"] = typeTrans;
        }
    }

    /// <summary>
    /// Electronic signature keys (sp_esign). The password is typed in clear in its column and
    /// stored encrypted, as dbManager.GetESignKeyPwd reads it back.
    /// </summary>
    public class VocESign : ConfVocab
    {
        /// <summary>
        /// ChooseRow fills these for the caller. Both stay null until a row has been chosen.
        /// </summary>
        public int? SelectedId;
        public string SelectedName;

        /// <summary>
        /// The select reads '' as pwd, so the stored keypwd never reaches the grid and the column
        /// starts empty on every loaded row.
        /// </summary>
        public VocESign(DM dm, bool ReadOnly, bool Choose)
            : base(ReadOnly || MainVar.ConfReadOnly, Choose, CommonResource.cVocECP, "sp_esign", "idsign",
                "select idsign, namesign, keypath, '' as pwd from sp_esign order by idsign",
                CommonResource.cName, CommonResource.cPath, CommonResource.cPassw)
        {
            InsStr = "insert into sp_esign (idsign, namesign, keypath, keypwd) values (@p0, @p1, @p2, @p3)";
            // coalesce keeps the stored keypwd whenever @p3 arrives as null, so name and path can
            // change without rewriting the key password.
            UpdStr = "update sp_esign set namesign = @p1, keypath = @p2, keypwd = coalesce(@p3, keypwd) where idsign = @p0";
            DelStr = "delete from sp_esign where idsign = @p0";
        }

        /// <summary>
        /// Always returns true; it exists to run before the base call in the &amp;&amp; chains
        /// below. RowState is tested first because an Added row has no Original version, and
        /// reading that version would throw. A new row with pwd "x" is encrypted; an edited row
        /// whose pwd equals its original is left alone.
        /// </summary>
        bool Encrypt(DataRow row)
        {
            // Only a new or changed password: a saved one is already in the row encrypted.
            if (!string.IsNullOrEmpty(row["pwd"].ToString()) && (row.RowState == DataRowState.Added || !row["pwd"].Equals(row["pwd", DataRowVersion.Original])))
                row["pwd"] = Cryptor_RENSAVIA.Enc(row["pwd"].ToString());
            return true;
        }

        public override bool InsertRecord(DataRow Row)
        {
            return Encrypt(Row) && base.InsertRecord(Row);
        }

        /// <summary>
        /// Same order for updates. A pwd still blank after editing is not encrypted and reaches the
        /// statement as it is.
        /// </summary>
        public override bool UpdateRecord(DataRow Row)
        {
            return Encrypt(Row) && base.UpdateRecord(Row);
        }

        /// <summary>
        /// The id and name are stored before base.ChooseRow runs, so they are in place when the
        /// base finishes. With no current row the previous values stay.
        /// </summary>
        public override void ChooseRow()
        {
            if (VocGrd.CurrentRow != null)
            {
                DataRow r = ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row;
                SelectedId = Convert.ToInt32(r["idsign"]);
                SelectedName = r["namesign"].ToString();
            }
            base.ChooseRow();
        }
    }

    /// <summary>Roles of market participants (sp_list MARKET_ROLE).</summary>
    public class MarketRole : ListVocab
    {
        /// <summary>
        /// The list books differ only in caption and in the sp_list code they pass to ListVocab.
        /// </summary>
        public MarketRole(DM dm) : base(MainVar.ConfReadOnly, false, CommonResource.mnRoleMarket, "MARKET_ROLE") { }
    }

    /// <summary>Tab lists (sp_list USERS_TEMPL_LIST, the rows whose presence shows the menu item).</summary>
    public class BMList : ListVocab
    {
        public BMList(DM dm) : base(MainVar.ConfReadOnly, false, CommonResource.txtListTab, "USERS_TEMPL_LIST") { }
    }

    /// <summary>Modbus registers of meters (sp_list MODBUS_REGISTERS: register, name).</summary>
    public class ModbusRegistersF : ListVocab
    {
        /// <summary>
        /// The caption here is the literal text Modbus, not a resource string.
        /// </summary>
        public ModbusRegistersF(DM dm) : base(MainVar.ConfReadOnly, false, "Modbus", "MODBUS_REGISTERS") { }
    }

    /// <summary>Formula templates of losses (ftype 0) or of calculated data (ftype 1), sp_formulatemplate.</summary>
    public class FormulaTemplate : ConfVocab
    {
        readonly FormulaEditorMode mode;

        /// <summary>
        /// Loss mode selects rows with ftype 0. Any other mode selects every row whose ftype is not
        /// 0, so templates with other nonzero types also appear in the calculated-data book.
        /// </summary>
        public FormulaTemplate(FormulaEditorMode mode, bool Choose)
            : base(MainVar.ConfReadOnly, Choose,
                mode == FormulaEditorMode.Loss ? CommonResource.mnLossFormulaTemplatesVoc : CommonResource.mnFormulaTemplatesVoc,
                "sp_formulatemplate", "idformulatemplate",
                "select idformulatemplate, nameformulatemplate, txt, period, ftype from sp_formulatemplate where "
                    + (mode == FormulaEditorMode.Loss ? "ftype = 0" : "ftype <> 0") + " order by nameformulatemplate",
                CommonResource.cName, CommonResource.FormulaTemplate, CommonResource.cPeriod)
        {
            this.mode = mode;
            InsStr = "insert into sp_formulatemplate (idformulatemplate, nameformulatemplate, txt, period, ftype) values (@p0, @p1, @p2, @p3, @p4)";
            // ftype is left out of the update, so a template stays in the book it was created in.
            UpdStr = "update sp_formulatemplate set nameformulatemplate = @p1, txt = @p2, period = @p3 where idformulatemplate = @p0";
            DelStr = "delete from sp_formulatemplate where idformulatemplate = @p0";
            Width = 900;
        }

        /// <summary>
        /// A new row gets ftype 0 in Loss mode and 1 otherwise. Either value falls inside the
        /// select's filter for that mode, so the row is shown again after a reload.
        /// </summary>
        public override void NewRow()
        {
            base.NewRow();
            ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["ftype"] = mode == FormulaEditorMode.Loss ? 0 : 1;
        }
    }

    /// <summary>Limits of nodes by zone (t_limits, the table LimitRecord writes).</summary>
    public class LimitsConf : ConfVocab
    {
        public LimitsConf(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnLimits, "t_limits", "k",
                "select 0 as k, l.idnode, l.idzonekind, l.idzone, l.limittype, l.startdt, l.val from t_limits l order by l.idnode, l.startdt",
                CommonResource.cNode, CommonResource.lblTypeZone, CommonResource.cZone, CommonResource.lblType, CommonResource.colStartDate, CommonResource.cValue)
        {
            // Five columns identify a limit. The update may change only val and startdt, and it
            // finds the row through the old values @o1..@o5, so moving the start date still
            // reaches the row.
            AutoKey = false;
            InsStr = "insert into t_limits (idnode, idzonekind, idzone, limittype, startdt, val) values (@p1, @p2, @p3, @p4, @p5, @p6)";
            UpdStr = "update t_limits set val = @p6, startdt = @p5 where idnode = @o1 and idzonekind = @o2 and idzone = @o3 and limittype = @o4 and startdt = @o5";
            DelStr = "delete from t_limits where idnode = @o1 and idzonekind = @o2 and idzone = @o3 and limittype = @o4 and startdt = @o5";
        }
    }

    /// <summary>Losses tree (t_lossestree, the table LoadLossesTree reads).</summary>
    public class Losses : ConfVocab
    {
        /// <summary>
        /// Ordering by parentref then sortnum puts the children of one parent together in their
        /// sort order.
        /// </summary>
        public Losses(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnLosses, "t_lossestree", "idnode",
                "select idnode, namenode, objref, parentref, sortnum from t_lossestree order by parentref, sortnum",
                CommonResource.cName, CommonResource.FormulaTemplate, CommonResource.cParentNode, CommonResource.lblNum)
        {
            InsStr = "insert into t_lossestree (idnode, namenode, objref, parentref, sortnum) values (@p0, @p1, @p2, @p3, @p4)";
            UpdStr = "update t_lossestree set namenode = @p1, objref = @p2, parentref = @p3, sortnum = @p4 where idnode = @p0";
            DelStr = "delete from t_lossestree where idnode = @p0";
        }
    }

    /// <summary>Forecast and fill schemes (t_fill, read by LoadFillTree and the fill code).</summary>
    public class FillPoints : ConfVocab
    {
        public FillPoints(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.cPrognosisAndFill, "t_fill", "idfill",
                "select idfill, namefill, typefill, isactive, noderef from t_fill order by idfill",
                CommonResource.cName, CommonResource.lblType, CommonResource.cActive, CommonResource.cNode)
        {
            InsStr = "insert into t_fill (idfill, namefill, typefill, isactive, noderef) values (@p0, @p1, @p2, @p3, @p4)";
            UpdStr = "update t_fill set namefill = @p1, typefill = @p2, isactive = @p3, noderef = @p4 where idfill = @p0";
            DelStr = "delete from t_fill where idfill = @p0";
        }
    }

    /// <summary>
    /// Application users (web_users). The password column is typed in clear and stored as the
    /// login reads it: Cryptor_RENSAVIA.Enc of the password padded to 12. The role is the user's
    /// rights group (idgr, web_groups); a new user connects with the DB login of the user who adds it.
    /// </summary>
    public class Users2 : ConfVocab
    {
        /// <summary>
        /// pwd is read as '', so stored passwords never reach the grid. dbun and dbpwd are selected
        /// without captions and are written only by the insert.
        /// </summary>
        public Users2(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnUsers, "web_users", "id",
                "select id, un, fio, '' as pwd, idgr, dbun, dbpwd from web_users order by un",
                CommonResource.cUser, CommonResource.cFIO, CommonResource.cPassw, CommonResource.cGroup)
        {
            InsStr = "insert into web_users (id, un, fio, pwd, idgr, dbun, dbpwd) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
            // The update leaves dbun and dbpwd as inserted, and keeps the stored pwd whenever @p3
            // is null.
            UpdStr = "update web_users set un = @p1, fio = @p2, pwd = coalesce(@p3, pwd), idgr = @p4 where id = @p0";
            DelStr = "delete from web_users where id = @p0";
        }

        /// <summary>
        /// A new user takes the database login and password of the logged-on user, copied into the
        /// row before it is inserted.
        /// </summary>
        public override void NewRow()
        {
            base.NewRow();
            DataRow row = ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row;
            row["dbun"] = MainVar.UserInfo.userDbUn;
            row["dbpwd"] = MainVar.UserInfo.userDbPwd;
        }

        /// <summary>
        /// Same rule as VocESign.Encrypt, but the password is right-padded to 12 first: "abc"
        /// becomes "abc" plus nine spaces. A password of 12 or more characters passes unchanged,
        /// since PadRight never truncates.
        /// </summary>
        bool Encrypt(DataRow row)
        {
            // Only a new or changed password: a saved one is already in the row encrypted.
            if (!string.IsNullOrEmpty(row["pwd"].ToString()) && (row.RowState == DataRowState.Added || !row["pwd"].Equals(row["pwd", DataRowVersion.Original])))
                row["pwd"] = Cryptor_RENSAVIA.Enc(row["pwd"].ToString().PadRight(12));
            return true;
        }

        public override bool InsertRecord(DataRow Row)
        {
            return Encrypt(Row) && base.InsertRecord(Row);
        }

        public override bool UpdateRecord(DataRow Row)
        {
            return Encrypt(Row) && base.UpdateRecord(Row);
        }
    }

    /// <summary>Accounting schemes (t_tree).</summary>
    public class Schemes : ConfVocab
    {
        public Schemes(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnSchemes, "t_tree", "idtree",
                "select idtree, nametree, etype from t_tree order by idtree",
                CommonResource.cName, CommonResource.cTypeResurs)
        {
            InsStr = "insert into t_tree (idtree, nametree, etype) values (@p0, @p1, @p2)";
            UpdStr = "update t_tree set nametree = @p1, etype = @p2 where idtree = @p0";
            DelStr = "delete from t_tree where idtree = @p0";
        }
    }

    /// <summary>Day zones (sp_zonenames; their hours per season are in t_zoneswork).</summary>
    public class ZoneSut : ConfVocab
    {
        public ZoneSut(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnZoneSut, "sp_zonenames", "idzone",
                "select idzone, namezone, color from sp_zonenames order by idzone",
                CommonResource.cName, CommonResource.cColor)
        {
            InsStr = "insert into sp_zonenames (idzone, namezone, color) values (@p0, @p1, @p2)";
            UpdStr = "update sp_zonenames set namezone = @p1, color = @p2 where idzone = @p0";
            DelStr = "delete from sp_zonenames where idzone = @p0";
        }
    }

    /// <summary>Enterprise parameters (t_sysparam FIRMA*).</summary>
    public class Firma : SysParamVocab
    {
        /// <summary>
        /// The second condition keeps FIRMA_MAIL parameters out of this book, so they are edited
        /// through FirmaMail.
        /// </summary>
        public Firma(DM dm) : base(dm, CommonResource.mnFirma, "paramname like 'FIRMA%' and paramname not like 'FIRMA_MAIL%'") { }
    }

    /// <summary>Enterprise mailbox (t_sysparam FIRMA_MAIL_*, read by dbManager for alarm mail).</summary>
    public class FirmaMail : SysParamVocab
    {
        public FirmaMail(DM dm) : base(dm, CommonResource.mnFirmaEmail, "paramname like 'FIRMA_MAIL%'") { }
    }

    /// <summary>System parameters (t_sysparam).</summary>
    public class Setup : SysParamVocab
    {
        /// <summary>
        /// 1 = 1 holds for every row, so this book shows the whole t_sysparam table, the FIRMA rows
        /// included.
        /// </summary>
        public Setup(DM dm) : base(dm, CommonResource.mnSetupSysParam, "1 = 1") { }
    }

    /// <summary>Channels (t_channels: node, parameter, name).</summary>
    public class ChannelsConf : ConfVocab
    {
        public ChannelsConf(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.lblCanals, "t_channels", "k",
                "select 0 as k, noderef, paramref, cname from t_channels order by noderef, paramref",
                CommonResource.cNode, CommonResource.cParam, CommonResource.cName)
        {
            // A channel is the pair noderef, paramref, matched through @o1 and @o2 so an edit may
            // change either part.
            AutoKey = false;
            InsStr = "insert into t_channels (noderef, paramref, cname) values (@p1, @p2, @p3)";
            UpdStr = "update t_channels set noderef = @p1, paramref = @p2, cname = @p3 where noderef = @o1 and paramref = @o2";
            DelStr = "delete from t_channels where noderef = @o1 and paramref = @o2";
        }
    }

    /// <summary>Which node parameters each node type has (sp_typenodeparamset, read by AddNodeParams).</summary>
    public class ParamTreeForm : ConfVocab
    {
        public ParamTreeForm(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.cNodesParams, "sp_typenodeparamset", "k",
                "select 0 as k, typedenom, paramdenom from sp_typenodeparamset order by typedenom, paramdenom",
                CommonResource.cTypeName, CommonResource.cParam)
        {
            // A row is the pair typedenom, paramdenom; the update can rewrite both and still finds
            // the old pair through @o1 and @o2.
            AutoKey = false;
            InsStr = "insert into sp_typenodeparamset (typedenom, paramdenom) values (@p1, @p2)";
            UpdStr = "update sp_typenodeparamset set typedenom = @p1, paramdenom = @p2 where typedenom = @o1 and paramdenom = @o2";
            DelStr = "delete from sp_typenodeparamset where typedenom = @o1 and paramdenom = @o2";
        }
    }

    /// <summary>
    /// Meter links (t_fiderlink: master point, slave point) or, in USPD mode, the USPD list
    /// (t_systemuspd).
    /// </summary>
    public class SchetLinks : ConfVocab
    {
        /// <summary>
        /// mode is compared with EditModeSchetLink.USPD, and every other value edits t_fiderlink.
        /// In link mode an idFider above 0 narrows the select (15 gives "where idmaster = 15"); 0
        /// or less lists every link.
        /// </summary>
        public SchetLinks(bool ReadOnly, bool Choose, bool DetReadOnly, int idFider, int mode)
            : base(ReadOnly || MainVar.ConfReadOnly, Choose,
                mode == (int)EditModeSchetLink.USPD ? CommonResource.allUSPD : CommonResource.mnSchetLink,
                mode == (int)EditModeSchetLink.USPD ? "t_systemuspd" : "t_fiderlink",
                mode == (int)EditModeSchetLink.USPD ? "iduspd" : "k",
                mode == (int)EditModeSchetLink.USPD
                    ? "select iduspd, nameuspd, idports from t_systemuspd order by iduspd"
                    : "select 0 as k, idmaster, idslave from t_fiderlink" + (idFider > 0 ? " where idmaster = " + idFider : "") + " order by idmaster, idslave",
                mode == (int)EditModeSchetLink.USPD
                    ? new[] { CommonResource.cName, CommonResource.cParamPoint }
                    : new[] { CommonResource.cPoint, CommonResource.cPoint })
        {
            if (mode == (int)EditModeSchetLink.USPD)
            {
                InsStr = "insert into t_systemuspd (iduspd, nameuspd, idports) values (@p0, @p1, @p2)";
                UpdStr = "update t_systemuspd set nameuspd = @p1, idports = @p2 where iduspd = @p0";
                // A USPD is deleted only while t_sostavuspd holds no rows for it.
                DelStr = "delete from t_systemuspd where iduspd = @p0 and not exists (select 1 from t_sostavuspd where iduspd = @p0)";
            }
            else
            {
                // Links have no id of their own: the pair idmaster, idslave is the row.
                AutoKey = false;
                InsStr = "insert into t_fiderlink (idmaster, idslave) values (@p1, @p2)";
                UpdStr = "update t_fiderlink set idmaster = @p1, idslave = @p2 where idmaster = @o1 and idslave = @o2";
                DelStr = "delete from t_fiderlink where idmaster = @o1 and idslave = @o2";
            }
        }
    }
}

namespace ARM.Conf
{
    /// <summary>Calendars: day types by date (t_calendar, read by Recalc).</summary>
    public class Calendar : ConfVocab
    {
        public Calendar()
            : base(MainVar.ConfReadOnly, false, CommonResource.cCalendars, "t_calendar", "k",
                "select 0 as k, calendardenom, dt, daytype from t_calendar order by calendardenom, dt",
                CommonResource.cName, CommonResource.cDate, CommonResource.lblType)
        {
            // A calendar day is calendardenom plus dt. The update may rewrite all three columns
            // and finds the day by its old pair.
            AutoKey = false;
            InsStr = "insert into t_calendar (calendardenom, dt, daytype) values (@p1, @p2, @p3)";
            UpdStr = "update t_calendar set calendardenom = @p1, dt = @p2, daytype = @p3 where calendardenom = @o1 and dt = @o2";
            DelStr = "delete from t_calendar where calendardenom = @o1 and dt = @o2";
        }
    }

    /// <summary>User plug-in DLLs (t_userdll, read by ConfMain.WalkDirectoryTree).</summary>
    public class VocUserDll : ConfVocab
    {
        public VocUserDll(DM dm)
            : base(MainVar.ConfReadOnly, false, CommonResource.mnUserDll, "t_userdll", "k",
                "select 0 as k, fname, menutext, module, minversion, isactive from t_userdll order by fname",
                CommonResource.cFileName, CommonResource.cName, CommonResource.cUserRep, CommonResource.cVers, CommonResource.cActive)
        {
            // fname alone identifies a plug-in: update and delete match @o1 only, so a renamed
            // file is found by its old name.
            AutoKey = false;
            InsStr = "insert into t_userdll (fname, menutext, module, minversion, isactive) values (@p1, @p2, @p3, @p4, @p5)";
            UpdStr = "update t_userdll set fname = @p1, menutext = @p2, module = @p3, minversion = @p4, isactive = @p5 where fname = @o1";
            DelStr = "delete from t_userdll where fname = @o1";
        }
    }
}
