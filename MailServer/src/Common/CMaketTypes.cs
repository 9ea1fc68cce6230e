/*
 * Picks the parser object that matches a file layout given as a MaketTypes value, in three
 * overloads that differ in how a MailTaskRecord reaches the parser. The first never touches a task
 * and falls back to PMaketTemplate for any value it does not list. The other two take a task and
 * also write the layout's display name, read through ARM.Program.dbManager, into the ref argument.
 * Callers of the two task overloads must check for null, because values they do not list leave the
 * result unassigned.
 */
using ARM;
using MailServer.Parser;

namespace Common
{
    static class CMaketTypes // Вернет класс анализатор данных для формата полученного файла
    {
        /// <summary>
        /// Returns a parser built with its parameterless constructor, so it carries no task data.
        /// Pairs such as Maket_30817P and Maket_30817 share one parser class through case
        /// fall-through.
        /// </summary>
        public static IPMaket MaketTypesAnalyze(MaketTypes maketType)
        {
            IPMaket maketAnalyze = null;

            switch (maketType)
            {
                case MaketTypes.Maket_30817P:
                case MaketTypes.Maket_30817:
                    maketAnalyze = new PMaket30817(); break;
                case MaketTypes.Maket_30900:
                    maketAnalyze = new PMaket30900(); break;
                case MaketTypes.Maket_30917T:
                case MaketTypes.Maket_30917:
                    maketAnalyze = new PMaket30917(); break;
                case MaketTypes.Maket_4024:
                    maketAnalyze = new PMaket4024(); break;
                case MaketTypes.Maket_DES:
                    maketAnalyze = new PMaketDES(); break;
                case MaketTypes.Maket_XML:
                    maketAnalyze = new PMaketXML(); break;
                case MaketTypes.Maket_Excel:
                    maketAnalyze = new PMaketExcel();
                    break;
                case MaketTypes.Maket_EvreVik:
                    maketAnalyze = new PMaketEVREVIK(); break;
                case MaketTypes.Maket_UPPD:
                    maketAnalyze = new PMaketUPPD(); break;
                case MaketTypes.Paradox:
                    maketAnalyze = new PMaketParadox(); break;
                case MaketTypes.Maket_Sending:
                    maketAnalyze = new PMaketSending(); break;
                case MaketTypes.Maket_IBS_Payments:
                    maketAnalyze = new PMaketIBSPayment(); break;
                case MaketTypes.Maket_IBS_Tariffs:
                    maketAnalyze = new PMaketIBSTariff(); break;
                case MaketTypes.Meket_IBS_Unbalance_MMS:
                    maketAnalyze = new PMaketIBSUnbalanceMMS(); break;
                case MaketTypes.Maket_IBS_SupplierData_MMS:
                    maketAnalyze = new PMaketIBSSupplierDataMMS(); break;
                case MaketTypes.BillingParadox:
                    maketAnalyze = new PMaketBillingParadox(); break;
                case MaketTypes.Maket_GarPokReceive:
                    maketAnalyze = new PMaketGarPok(); break;
                case MaketTypes.Maket_ObvoFen:
                    maketAnalyze = new PMaketObvoFen(); break;
                case MaketTypes.Maket_Heat_EVRORO:
                    maketAnalyze = new PMaketHeatEVRORO(); break;
                case MaketTypes.Maket_MonthConsumption:
                    maketAnalyze = new PMaketMonthConsumption(); break;
                case MaketTypes.Maket_IBS_CompanyParamsReceive:
                    maketAnalyze = new PMaketIBSCompanyParamsReceive(); break;
                case MaketTypes.Maket_MoldovaXLS: 
                    maketAnalyze = new PMaketMoldovaXLS(); break;
                case MaketTypes.Maket_MoldovaRB:
                    maketAnalyze = new PMaketMoldovaRB(); break;
                case MaketTypes.Maket_DATAHUB_XLS:
                    maketAnalyze = new PMaketDatahubXLS(); break;
                // Any value not listed, Maket_30921 included, gets PMaketTemplate, so this
                // overload never returns null.
                default:
                    maketAnalyze = new PMaketTemplate(); break;
            }

            return maketAnalyze;
        }

        /// <summary>
        /// Builds the parser for a given task. The task must not be null, because HasTemplate is
        /// read before anything else. Both branches end with maketTypeName holding the name looked
        /// up by the numeric enum value, for example (int)MaketTypes.Maket_XML.
        /// </summary>
        public static IPMaket MaketTypesAnalyze(MaketTypes maketType, MailTaskRecord task, ref string maketTypeName)
        {
            IPMaket maketAnalyze = null;

            // Without a template, the layout value decides the class. Most classes receive the
            // task, but Maket_IBS_Tariffs, Meket_IBS_Unbalance_MMS, Maket_MoldovaRB and
            // Maket_DATAHUB_XLS are built without it.
            if (!task.HasTemplate)
            {
                switch (maketType)
                {
                    case MaketTypes.Maket_30817:
                        maketAnalyze = new PMaket30817(task); break;
                    case MaketTypes.Maket_30817P:
                        maketAnalyze = new PMaket30817(task); break;
                    case MaketTypes.Maket_30900:
                        maketAnalyze = new PMaket30900(task); break;
                    case MaketTypes.Maket_30917:
                        maketAnalyze = new PMaket30917(task); break;
                    case MaketTypes.Maket_30917T:
                        maketAnalyze = new PMaket30917(task); break;
                    // Maket_30921 has no parser here and leaves the result null. The same holds
                    // for any value this switch does not list, since it has no default case.
                    case MaketTypes.Maket_30921:
                        break;
                    case MaketTypes.Maket_4024:
                        maketAnalyze = new PMaket4024(task); break;
                    case MaketTypes.Paradox:
                        maketAnalyze = new PMaketParadox(task); break;

                    case MaketTypes.Maket_DES:
                        maketAnalyze = new PMaketDES(task); break;
                    case MaketTypes.Maket_XML:
                        maketAnalyze = new PMaketXML(task); break;
                    case MaketTypes.Maket_Excel:
                        maketAnalyze = new PMaketExcel(task);
                        break;
                    case MaketTypes.Maket_EvreVik:
                        maketAnalyze = new PMaketEVREVIK(task); break;
                    case MaketTypes.Maket_UPPD:
                        maketAnalyze = new PMaketUPPD(task); break;
                    case MaketTypes.Maket_Sending:
                        maketAnalyze = new PMaketSending(task); break;
                    case MaketTypes.Maket_IBS_Payments:
                        maketAnalyze = new PMaketIBSPayment(task); break;
                    case MaketTypes.Maket_IBS_Tariffs:
                        maketAnalyze = new PMaketIBSTariff(); break;
                    case MaketTypes.Meket_IBS_Unbalance_MMS:
                        maketAnalyze = new PMaketIBSUnbalanceMMS(); break;
                    case MaketTypes.Maket_IBS_SupplierData_MMS:
                        maketAnalyze = new PMaketIBSSupplierDataMMS(task); break;
                    case MaketTypes.BillingParadox:
                        maketAnalyze = new PMaketBillingParadox(task); break;
                    case MaketTypes.Maket_GarPokReceive:
                        maketAnalyze = new PMaketGarPok(task); break;
                    case MaketTypes.Maket_ObvoFen:
                        maketAnalyze = new PMaketObvoFen(task); break;
                    case MaketTypes.Maket_Heat_EVRORO:
                        maketAnalyze = new PMaketHeatEVRORO(task); break;
                    case MaketTypes.Maket_MonthConsumption:
                        maketAnalyze = new PMaketMonthConsumption(task); break;
                    case MaketTypes.Maket_IBS_CompanyParamsReceive:
                        maketAnalyze = new PMaketIBSCompanyParamsReceive(task); break;
                    case MaketTypes.Maket_MoldovaXLS: 
                        maketAnalyze = new PMaketMoldovaXLS(task); break;
                    case MaketTypes.Maket_MoldovaRB:
                        maketAnalyze = new PMaketMoldovaRB(); break;
                    case MaketTypes.Maket_DATAHUB_XLS:
                        maketAnalyze = new PMaketDatahubXLS(); break;
                }
            }
            else
            {
                // A task with a template always gets PMaketTemplate, whatever maketType says. The
                // constructor receives maketTypeName by reference before the name is reassigned
                // below.
                maketAnalyze = new PMaketTemplate(task, ref maketTypeName);
            }
            // The display name is fetched from the database by the enum's integer value and
            // replaces whatever the template branch left in maketTypeName.
            maketTypeName = ARM.Program.dbManager.GetMaketName((int)maketType);
            return maketAnalyze;
        }
        
        /// <summary>
        /// Chooses the constructor by isTaskPresent rather than by the task's template flag. This
        /// method itself never dereferences task, so task may be null when isTaskPresent is false.
        /// This overload never produces PMaketTemplate.
        /// </summary>
        public static IPMaket MaketTypesAnalyze(MaketTypes maketType, MailTaskRecord task, bool isTaskPresent, ref string maketTypeName)
        {
            IPMaket maketAnalyze = null;

            // Maket_IBS_Payments, Maket_IBS_Tariffs, Meket_IBS_Unbalance_MMS and
            // Maket_IBS_SupplierData_MMS are not listed here, so, like Maket_30921, they come back
            // as null.
            switch (maketType)
            {
                case MaketTypes.Maket_30817P:
                case MaketTypes.Maket_30817:
                    maketAnalyze = isTaskPresent ? new PMaket30817(task) : new PMaket30817(); break;
                case MaketTypes.Maket_30900:
                    maketAnalyze = isTaskPresent ? new PMaket30900(task) : new PMaket30900(); break;
                case MaketTypes.Maket_30917T:
                case MaketTypes.Maket_30917:
                    maketAnalyze =  isTaskPresent ? new PMaket30917(task) : new PMaket30917(); break;
                case MaketTypes.Maket_30921:
                    break;
                case MaketTypes.Maket_4024:
                    maketAnalyze = isTaskPresent ? new PMaket4024(task) : new PMaket4024(); break;
                case MaketTypes.Paradox:
                    maketAnalyze = isTaskPresent ? new PMaketParadox(task) : new PMaketParadox(); break;
                case MaketTypes.Maket_DES:
                    maketAnalyze = isTaskPresent ? new PMaketDES(task) : new PMaketDES(); break;
                case MaketTypes.Maket_XML:
                    maketAnalyze = isTaskPresent ? new PMaketXML(task) : new PMaketXML(); break;
                case MaketTypes.Maket_Excel:
                    maketAnalyze = isTaskPresent ? new PMaketExcel(task) : new PMaketExcel();
                    break;
                case MaketTypes.Maket_EvreVik:
                    maketAnalyze = isTaskPresent ? new PMaketEVREVIK(task) : new PMaketEVREVIK(); break;
                case MaketTypes.Maket_UPPD:
                    maketAnalyze = isTaskPresent ? new PMaketUPPD(task) : new PMaketUPPD(); break;
                case MaketTypes.Maket_Sending:
                    maketAnalyze = isTaskPresent ? new PMaketSending(task) : new PMaketSending(); break;
                case MaketTypes.BillingParadox:
                    maketAnalyze = isTaskPresent ? new PMaketBillingParadox(task) : new PMaketBillingParadox(); break;
                case MaketTypes.Maket_GarPokReceive:
                    maketAnalyze = isTaskPresent ? new PMaketGarPok(task) : new PMaketGarPok(); break;
                case MaketTypes.Maket_ObvoFen:
                    maketAnalyze = isTaskPresent ? new PMaketObvoFen(task) : new PMaketObvoFen(); break;
                case MaketTypes.Maket_Heat_EVRORO:
                    maketAnalyze = isTaskPresent ? new PMaketHeatEVRORO(task) : new PMaketHeatEVRORO(); break;
                case MaketTypes.Maket_MonthConsumption:
                    maketAnalyze = isTaskPresent ? new PMaketMonthConsumption(task) : new PMaketMonthConsumption(); break;
                case MaketTypes.Maket_IBS_CompanyParamsReceive:
                    maketAnalyze = isTaskPresent ? new PMaketIBSCompanyParamsReceive(task) : new PMaketIBSCompanyParamsReceive(); break;
                case MaketTypes.Maket_MoldovaXLS:
                    maketAnalyze = isTaskPresent ? new PMaketMoldovaXLS(task) : new PMaketMoldovaXLS(); break;
                case MaketTypes.Maket_MoldovaRB:
                    // Maket_MoldovaRB ignores isTaskPresent and is always built without the task.
                    maketAnalyze = new PMaketMoldovaRB(); break;
                case MaketTypes.Maket_DATAHUB_XLS:
                    maketAnalyze = isTaskPresent ? new PMaketDatahubXLS(task) : new PMaketDatahubXLS(); break;
            }

            // The name lookup runs even when the result is null, so maketTypeName is set for every
            // input.
            maketTypeName = ARM.Program.dbManager.GetMaketName((int)maketType);

            return maketAnalyze;
        }
    }
}
