/*
 * Classes that Newtonsoft.Json fills from the exchange's JSON-RPC replies. Each of the three list
 * classes wraps the result array of one method, and loginresult carries the session token.
 * Json.NET matches names case-insensitively and skips unmatched JSON members, so only the
 * properties declared here are read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace tippcalc
{
    /// <summary>
    /// The replies of the exchange's JSON-RPC methods, with the members the program reads.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// listEvents
        /// </summary>
        public class Eventlist
        {
            public List<EventResult> result { get; set; }
        }

        public class EventResult
        {
            /// <summary>
            /// "event" is a C# keyword, so the property takes another name and the attribute maps
            /// it.
            /// </summary>
            [JsonProperty("event")]
            public Event Event { get; set; }
        }

        public class Event
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string CountryCode { get; set; }
            /// <summary>
            /// Json.NET reads the JSON date string into this DateTime.
            /// </summary>
            public DateTime OpenDate { get; set; }
        }

        /// <summary>
        /// listMarketCatalogue
        /// </summary>
        public class MarketCataloguelist
        {
            public List<MarketCatalogue> result { get; set; }
        }

        public class MarketCatalogue
        {
            public string MarketId { get; set; }
            public string MarketName { get; set; }
            public List<RunnerDescription> Runners { get; set; }
        }

        public class RunnerDescription
        {
            /// <summary>
            /// Matches a runner of the catalogue to the same runner in the market book.
            /// </summary>
            public long SelectionId { get; set; }
            public string RunnerName { get; set; }
        }

        /// <summary>
        /// listMarketBook
        /// </summary>
        public class MarkedBooklist
        {
            public List<MarketBook> result { get; set; }
        }

        public class MarketBook
        {
            public string MarketId { get; set; }
            public List<Runner> Runners { get; set; }
        }

        public class Runner
        {
            public long SelectionId { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// The JSON member "ex" is mapped to the longer name here.
            /// </summary>
            [JsonProperty("ex")]
            public ExchangePrices ExchangePrices { get; set; }
        }

        public class ExchangePrices
        {
            /// <summary>
            /// Only each entry's price is read; other fields of the entry are skipped.
            /// </summary>
            public List<PriceSize> AvailableToBack { get; set; }
        }

        public class PriceSize
        {
            public double Price { get; set; }
        }
    }

    /// <summary>
    /// The login reply; its token goes with every JSON-RPC request.
    /// </summary>
    public class loginresult
    {
        public string sessionToken { get; set; }
    }
}
