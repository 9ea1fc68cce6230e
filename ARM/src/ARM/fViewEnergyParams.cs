namespace ARM
{
    /// <summary>
    /// Вкладка «Параметры качества». It reads d_quality/sp_quality for the selected points in the
    /// same way as the heat tab, whose wording follows the resource type (eType) of the scheme, so
    /// it is that tab under the name ViewForm opens for UpperTabType.Quality.
    /// </summary>
    public class fViewEnergyParams : fViewEnergyParams_heat
    {
        public fViewEnergyParams(DM _dm, object _mainW, object _viewF)
            : base(_dm, _mainW, _viewF)
        {
        }
    }
}
