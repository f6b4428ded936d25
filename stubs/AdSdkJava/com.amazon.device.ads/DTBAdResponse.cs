// Stand-in for the ad SDK's DTBAdResponse (Java side): a bid for a request's sizes (getDTBAds,
// getAdCount, getAdLoader; the bid carries no price, so a size's price points name its slot). It is saved
// as its rendering bundle (its values by name, a Java map, with how it is to be rendered) or as JSON (an
// object of values by name), and made again from either or from another response.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBAdResponse : JavaBag
    {
        public DTBAdResponse() { }

        public DTBAdResponse(DTBAdResponse savedBundle) : this(savedBundle.Values) { }

        public DTBAdResponse(Dictionary<object, object> savedBundle) : this(savedBundle.ToDictionary(value => (string)value.Key, value => value.Value)) { }

        public DTBAdResponse(string savedJson) : this(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(savedJson)
            .ToDictionary(value => value.Key, value => (object)(value.Value.ValueKind == JsonValueKind.String ? value.Value.GetString() : value.Value.GetRawText()))) { }

        DTBAdResponse(IEnumerable<KeyValuePair<string, object>> values)
        {
            foreach (var (name, value) in values)
                this[name] = value;
        }

        internal DTBAdResponse(DTBAdRequest request, IReadOnlyCollection<object> sizes)
        {
            this["AdLoader"] = request;
            this["DTBAds"] = new List<object>(sizes);
            this["AdCount"] = sizes.Count;
        }

        public string getPricePoints(DTBAdSize adSize) => ((List<object>)this["DTBAds"])?.Contains(adSize) == true ? adSize.SlotUUID : null;

        public Dictionary<object, object> getRenderingBundle() => getRenderingBundle(false, null);

        public Dictionary<object, object> getRenderingBundle(bool isSmartBanner) => getRenderingBundle(isSmartBanner, null);

        public Dictionary<object, object> getRenderingBundle(string fetchManagerLabel) => getRenderingBundle(false, fetchManagerLabel);

        public Dictionary<object, object> getRenderingBundle(bool isSmartBanner, string fetchManagerLabel)
        {
            var bundle = Values.ToDictionary(value => (object)value.Key, value => value.Value);
            bundle["SmartBanner"] = isSmartBanner;
            bundle["FetchManagerLabel"] = fetchManagerLabel;
            return bundle;
        }
    }
}
