/*
 * Energy kind codes, where None is 0 and so the default, and energy unit codes.
 */
namespace Common
{

    public enum EnergyType
    {
        Active = 1,
        Reactive = 2,
        None = 0
    }

    public enum EnergyUnits
    {
        KWt,
        Default = KWt,
        MWt
    }
}
