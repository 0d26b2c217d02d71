/*
 * Reports a margin valuation as three MonetaryAmount values: DepositDeltaAccountCcy,
 * DepositDeltaTradeCcy and LrFee. Each stays null until set. The two deposit figures are stored
 * independently, and nothing here converts one to the other or checks that they agree.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public sealed class MarginValuationResponse
    {
        private MonetaryAmount _depositDeltaAccountCcy;

        private MonetaryAmount _depositDeltaTradeCcy;

        private MonetaryAmount _lrFee;

        public MonetaryAmount DepositDeltaAccountCcy
        {
            get
            {
                return _depositDeltaAccountCcy;
            }
            set
            {
                _depositDeltaAccountCcy = value;
            }
        }

        public MonetaryAmount DepositDeltaTradeCcy
        {
            get
            {
                return _depositDeltaTradeCcy;
            }
            set
            {
                _depositDeltaTradeCcy = value;
            }
        }

        public MonetaryAmount LrFee
        {
            get
            {
                return _lrFee;
            }
            set
            {
                _lrFee = value;
            }
        }
    }
}
