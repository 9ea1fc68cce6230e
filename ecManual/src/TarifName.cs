/*
 * Keeps the display names of tariff zones 1 to 4 in process-wide static fields. They start from
 * localized resource defaults and can be replaced from system parameters by LoadTarifName;
 * GetTarifName maps a zone number to its current name.
 */
using System.Linq;
using ARM.Properties;

namespace ARM
{
    public static class TarifName
    {
        /// <summary>
        /// These defaults stay in effect until LoadTarifName runs, and for any zone the database
        /// leaves empty.
        /// </summary>
        static string tarif1 = CommonResource.cTarBase;
        static string tarif2 = CommonResource.cTarA;
        static string tarif3 = CommonResource.cTarB;
        static string tarif4 = CommonResource.cTarC;

        //Загрузка наименований тарифов (для графиков потерь на ТП)
        public static void LoadTarifName(DM dm)
        {
            //значения по умолчанию заданы в статических полях

            string tarifData;

            // Each zone is read from the TARIF_NAME parameter whose val equals the zone number. A
            // non-empty description replaces the default; an empty one keeps it.
            tarifData = dm.GetStringNE("select paramdescr from t_sysparam where paramname='TARIF_NAME' and val='1'");
            if (tarifData != "")
                tarif1 = tarifData;

            tarifData = dm.GetStringNE("select paramdescr from t_sysparam where paramname='TARIF_NAME' and val='2'");
            if (tarifData != "")
                tarif2 = tarifData;

            tarifData = dm.GetStringNE("select paramdescr from t_sysparam where paramname='TARIF_NAME' and val='3'");
            if (tarifData != "")
                tarif3 = tarifData;

            tarifData = dm.GetStringNE("select paramdescr from t_sysparam where paramname='TARIF_NAME' and val='4'");
            if (tarifData != "")
                tarif4 = tarifData;
        }
        public static string GetTarifName(int zn)
        {
            switch (zn)
            {
                case 1: return tarif1;
                case 2: return tarif2;
                case 3: return tarif3;
                case 4: return tarif4;
            }
            // Any zone outside 1 to 4, such as 0 or 5, gets "-".
            return "-";
        }
    }
}
