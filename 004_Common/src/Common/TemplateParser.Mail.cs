namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Energy of a direction: 1 and 2 (A+, A-) are active, 3 and 4 (R+, R-) reactive.
        /// </summary>
        public static EnergyType GetEnergyType(int dr)
        {
            return dr == 1 || dr == 2 ? EnergyType.Active : dr == 3 || dr == 4 ? EnergyType.Reactive : EnergyType.None;
        }
    }
}
