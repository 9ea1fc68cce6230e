/*
 * A value record for one fider, holding its codes, name, direction, path, meter details and sort
 * number. Being a struct, it is copied on assignment.
 */
namespace Common
{
    public struct FiderInfo
    {
        public string FiderObject;
        public int FiderCode; //id fidergroups
        public string FiderCodeInMaket;
        public string FiderName;
        public string Direction;
        public bool IsCalcData;
        public string FiderPath;
        public string SerialNumber;
        public string SortNum;
        public string EIC;
        public string CallNum;
        public string FiderType;
    }
}
