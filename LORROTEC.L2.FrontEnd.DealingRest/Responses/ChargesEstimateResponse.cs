/*
 * Carries a charges estimate as three small data types: the top-level response, StockbrokingCharge
 * for one named charge, and MonetaryAmount for a figure tagged with its currency code. The
 * response holds a list of charges, a separate commission entry, and totals given once in the
 * trade currency and once in the user's base currency. No property computes anything, so the
 * totals are not summed from Charges here and keep whatever values were stored. All three classes
 * are sealed, and MonetaryAmount is also used by MarginValuationResponse.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public sealed class ChargesEstimateResponse
    {
        private List<StockbrokingCharge> _charges;

        /// <summary>
        /// Commission sits in its own field rather than inside Charges, so enumerating Charges
        /// alone does not include it unless the same object was also added to the list.
        /// </summary>
        private StockbrokingCharge _commission;

        private MonetaryAmount _totalConsiderationTradeCurrency;

        private MonetaryAmount _totalTradeCurrency;

        /// <summary>
        /// Each total exists twice, once in the trade currency and once in the user's base
        /// currency. The two are stored independently, and nothing here converts one into the other
        /// or checks that they agree.
        /// </summary>
        private MonetaryAmount _totalChargesAndCommissionTradeCurrency;

        private MonetaryAmount _totalChargesAndCommissionUsersBaseCurrency;

        private MonetaryAmount _totalConsiderationUsersBaseCurrency;

        private MonetaryAmount _totalUsersBaseCurrency;

        public List<StockbrokingCharge> Charges
        {
            get
            {
                return _charges;
            }
            set
            {
                _charges = value;
            }
        }

        public StockbrokingCharge Commission
        {
            get
            {
                return _commission;
            }
            set
            {
                _commission = value;
            }
        }

        public MonetaryAmount TotalChargesAndCommissionUsersBaseCurrency
        {
            get
            {
                return _totalChargesAndCommissionUsersBaseCurrency;
            }
            set
            {
                _totalChargesAndCommissionUsersBaseCurrency = value;
            }
        }

        public MonetaryAmount TotalChargesAndCommissionTradeCurrency
        {
            get
            {
                return _totalChargesAndCommissionTradeCurrency;
            }
            set
            {
                _totalChargesAndCommissionTradeCurrency = value;
            }
        }

        public MonetaryAmount TotalConsiderationTradeCurrency
        {
            get
            {
                return _totalConsiderationTradeCurrency;
            }
            set
            {
                _totalConsiderationTradeCurrency = value;
            }
        }

        public MonetaryAmount TotalConsiderationUsersBaseCurrency
        {
            get
            {
                return _totalConsiderationUsersBaseCurrency;
            }
            set
            {
                _totalConsiderationUsersBaseCurrency = value;
            }
        }

        public MonetaryAmount TotalTradeCurrency
        {
            get
            {
                return _totalTradeCurrency;
            }
            set
            {
                _totalTradeCurrency = value;
            }
        }

        public MonetaryAmount TotalUsersBaseCurrency
        {
            get
            {
                return _totalUsersBaseCurrency;
            }
            set
            {
                _totalUsersBaseCurrency = value;
            }
        }
    }

    /// <summary>
    /// Each charge carries its own CurrencyCode next to Amount, so entries in the same Charges list
    /// can be in different currencies.
    /// </summary>
    public sealed class StockbrokingCharge
    {
        private string _displayName;

        /// <summary>
        /// decimal defaults to 0, so a charge whose amount was never set reads as zero rather than
        /// absent.
        /// </summary>
        private decimal _amount;

        private string _currencyCode;

        /// <summary>
        /// Key is a plain string with no uniqueness check, so a Charges list can hold two entries
        /// with the same Key.
        /// </summary>
        private string _key;

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }

        public string CurrencyCode
        {
            get
            {
                return _currencyCode;
            }
            set
            {
                _currencyCode = value;
            }
        }

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }
    }

    /// <summary>
    /// Pairs a decimal with a currency code string. The code is not checked against any list of
    /// currencies and may be null.
    /// </summary>
    public sealed class MonetaryAmount
    {
        private string _currencyCode;

        private decimal _amount;


        public string CurrencyCode
        {
            get
            {
                return _currencyCode;
            }
            set
            {
                _currencyCode = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }
    }
}
