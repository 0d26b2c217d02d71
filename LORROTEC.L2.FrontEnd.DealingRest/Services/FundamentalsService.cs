/*
 * Downloads company fundamentals for a symbol as JSON over HTTP and fills a FundFund, whose
 * fundamentals member holds a FundBase with data, currency and description. Any failure, whether
 * in the download or in parsing, returns null instead of throwing.
 */
using Newtonsoft.Json;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public class FundBase
    {
        public FundData data = new FundData();
        public string currency = string.Empty;
        public string companyDescription = string.Empty;
    }

    public class FundFund
    {
        public FundBase fundamentals = new FundBase();
    }

    public class ReutersFundamentalsService
    {
        public FundFund GetFundaForSymbol(string symbol)
        {
            try
            {
                using var wc = new System.Net.WebClient();
                var response =
                    wc.DownloadString("https://www.markets.example/marketanalysis/entry?epic=" + symbol +
                                      "&json=true&prospect=true&module=fundamentals");
                var fund = new FundFund();
                // PopulateObject fills the pre-built object, so fields missing from the JSON keep
                // their empty defaults.
                JsonConvert.PopulateObject(response, fund);
                return fund;
            }
            catch
            {
                return null;
            }
        }
    }
}
