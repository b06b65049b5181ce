using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xunit;

namespace CommonManagedRes.Tests
{
    public class CommonManagedResTests
    {
        /// <summary>
        /// Every string the parts read is found in its .resx, and formats with the arguments
        /// the callers pass (literal braces, e.g. in the sign-in HTML, would throw here).
        /// </summary>
        [Fact]
        public void EveryResourceStringIsFoundAndFormats()
        {
            var properties = typeof(PluginResources).Assembly.GetTypes()
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static))
                .Where(p => p.PropertyType == typeof(string))
                .ToList();
            Assert.True(properties.Count > 80);
            foreach (var property in properties)
            {
                var value = (string)property.GetValue(null);
                Assert.False(string.IsNullOrEmpty(value), property.DeclaringType.Name + "." + property.Name);
                string.Format(CultureInfo.InvariantCulture, value, "a", "b", "c");
            }
            Assert.Equal("Product could not connect to the server.",
                string.Format(PluginResources.ErrorConnectingToServerHeader, "Product"));
        }
    }
}
