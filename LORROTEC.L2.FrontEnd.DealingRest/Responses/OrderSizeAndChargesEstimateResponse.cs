namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// The order size that the consideration buys at the order level, with the charges of an order
    /// of that size.
    /// </summary>
    public sealed class OrderSizeAndChargesEstimateResponse
    {
        private string _size;
        private ChargesEstimateResponse _charges;

        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public ChargesEstimateResponse Charges
        {
            get { return _charges; }
            set { _charges = value; }
        }
    }
}
