namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// The "data" part of a fundamentals answer. Nothing reads its figures, so it holds none and
    /// PopulateObject passes over them.
    /// </summary>
    public class FundData
    {
    }
}
