using Newtonsoft.Json;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    public class ProfileItem
    {
        /// <summary>
        /// The value type expected for this keys value in the user's profile
        /// </summary>
        public ProfileItemType Type { get; set; }

        /// <summary>
        /// The user's profile's key value. 
        /// </summary>
        public string RawValue { get; set; }

        public ProfileItem()
        {
            RawValue = null;
            Type = ProfileItemType.String;
        }

        public ProfileItem(string value, ProfileItemType type)
        {
            RawValue = value;
            Type = type;
        }

        public ProfileItem(string value)
        {
            RawValue = value;
            Type = ProfileItemType.String;
        }

        /// <summary>
        /// Retrieve the value as a specific type.
        /// </summary>
        /// <typeparam name="T">The type requested</typeparam>
        /// <returns>An instance of the requested type</returns>
        public T AsType<T>() where T: class
        {
            if (typeof(T) == typeof(string))
            {
                return RawValue as T;
            }
            return JsonConvert.DeserializeObject<T>(RawValue);
        }
    }
}
