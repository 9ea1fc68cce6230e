namespace Common
{
    public enum MaketTypes
    {
        /// <summary>
        /// The first five members carry explicit numbers, and the unnumbered ones count up from
        /// Paradox = 1, so Maket_30917T is 2 and so on.
        /// </summary>
        Maket_30817 = 30817,
        Maket_30917 = 30917,
        Maket_30818 = 30818,
        Maket_4024 = 4024,
        Maket_30900 = 30900,

        Paradox = 1, 
        Maket_30917T,  //maket_30917 with templates
        Maket_30818T,  //maket_30818 with templates
        Maket_30818Z,  //maket_30818 with templates
        Maket_DES, //Maket_DES.xsd
        Maket_XML, //Maket_XML.xsd
        Maket_Excel,
        Maket_EvreVik, //аналогичен maket_30917
        Maket_30817P,
        Maket_UPPD,

        /// <summary>
        /// Counting up from Paradox = 1, Maket_Sending is 12, Maket_IBS_Payments 13 and
        /// Maket_IBS_Tariffs 14, which leaves 15 unused before the explicit 16 below.
        /// </summary>
        Maket_Sending,

        //IBS 2018-06-18

        //IBS payments
        //датапроцессинг шлет файл на сент сервер, сенд сервер передает на билинг сервер, билинг сервер делит платежи по эдсорам и передает обратно
        Maket_IBS_Payments,
        //датапроцессинг шлет файл тарифов на сент сервер, сенд сервер передает на билинг сервер
        Maket_IBS_Tariffs,

        //получение documentId от MMS
        Meket_IBS_Unbalance_MMS = 16,

        //запрос данных поставщика от MMS
        Maket_IBS_SupplierData_MMS,

        /// <summary>
        /// Counting continues from Meket_IBS_Unbalance_MMS = 16, so BillingParadox is 18; adding a
        /// member above it shifts every later value, including Maket_IBS_CompanyParamsReceive.
        /// </summary>
        BillingParadox, //Maket_BillingParadox.pdb
        Maket_GarPokReceive,
        Maket_EastEnergy,
        Maket_Heat_EVRORO, //EVRORO requests
        Maket_DataHub,
        Maket_MonthConsumption,
        Maket_AddFileFidersFromRP,

        //приём данных о компании
        Maket_IBS_CompanyParamsReceive,
        Maket_ObvoFen,
        Maket_30921 = 30921,

        /// <summary>
        /// These values are explicit so they stay fixed however the members above change.
        /// </summary>
        Maket_MoldovaXLS = 1026, //ресурсный файл между моделированием и обработчиком
        Maket_MoldovaRB = 1027,
        Maket_DATAHUB_XLS = 1028, //ресурсный файл между DATAHUB и обработчиком
    }
}
