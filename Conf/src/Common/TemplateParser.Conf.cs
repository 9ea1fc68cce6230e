namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Energy kind of a channel: 1 and 2 (A+, A-) are active, 3 and 4 (R+, R-) reactive.
        /// </summary>
        public static EnergyType GetEnergyType(int dr)
        {
            if (dr == 1 || dr == 2)
                return EnergyType.Active;
            if (dr == 3 || dr == 4)
                return EnergyType.Reactive;
            return EnergyType.None;
        }
    }
}
