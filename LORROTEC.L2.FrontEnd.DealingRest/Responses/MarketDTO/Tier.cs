namespace LORROTEC.L2.FrontEnd.DealingRest.Responses.MarketDTO
{
    /// <summary>
    /// One band of CollateralBands or ConcentrationBands. Nothing reads a band's figures, so it
    /// holds none.
    /// </summary>
    public class Tier
    {
    }
}
