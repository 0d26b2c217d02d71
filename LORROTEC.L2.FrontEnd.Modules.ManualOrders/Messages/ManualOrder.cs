/*
 * Abstract, immutable base for manual orders. Every field except the timestamp is a string copied
 * verbatim from a FIX tag, and read-only properties return them unchanged. PendingManualOrder and
 * HistoricManualOrder derive from it, and ManualOrderParser is what constructs them.
 */
using System;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages
{
    public abstract class ManualOrder
    {
        private readonly string _clientOrderId;
        private readonly string _user;
        private readonly string _account;
        private readonly string _isIgUser;
        private readonly string _symbol;
        private readonly string _price;
        private readonly string _size;
        private readonly string _direction;
        private readonly string _lastTradedPrice;
        private readonly string _lastTradedPricePercentage;
        private readonly string _tolerancePercentage;
        private readonly string _breachType;
        /// <summary>
        /// Already converted to local time by ManualOrderParser.ParseDateTimeOffset. It holds the
        /// parse time itself when the message's date and time could not be read.
        /// </summary>
        private readonly DateTimeOffset _timestamp;

        /// <summary>
        /// Protected, so only derived classes create instances. No value is validated, trimmed or
        /// converted, so numeric fields such as price, size and the percentages must be parsed by
        /// whoever reads them.
        /// </summary>
        protected ManualOrder( 
            string clientOrderId, 
            string user, 
            string account, 
            string isIgUser, 
            string symbol, 
            string price, 
            string size, 
            string direction, 
            string lastTradedPrice, 
            string lastTradedPricePercentage, 
            string tolerancePercentage, 
            string breachType,
            DateTimeOffset dateTimeOffset)
        {
            _clientOrderId = clientOrderId;
            _user = user;
            _account = account;
            _isIgUser = isIgUser;
            _symbol = symbol;
            _price = price;
            _size = size;
            _direction = direction;
            _lastTradedPrice = lastTradedPrice;
            _lastTradedPricePercentage = lastTradedPricePercentage;
            _tolerancePercentage = tolerancePercentage;
            _breachType = breachType;
            _timestamp = dateTimeOffset;
        }

        public string ClientOrderId => _clientOrderId;
        public string User => _user;
        public string Account => _account;
        /// <summary>
        /// A string, not a bool, holding whatever text the IGUser tag carried.
        /// </summary>
        public string IsIgUser => _isIgUser;
        public string Symbol => _symbol;
        public string Price => _price;
        public string Size => _size;
        public string Direction => _direction;
        public string LastTradedPrice => _lastTradedPrice;
        public string LastTradedPricePercentage => _lastTradedPricePercentage;
        public string TolerancePercentage => _tolerancePercentage;
        public string BreachType => _breachType;
        public DateTimeOffset Timestamp => _timestamp;
    }
}
