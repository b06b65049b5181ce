/*
 * Turns condition identifiers and numeric error codes into localized text, and returns the generic
 * unknown-error resource for anything not in its two lookup tables. GetErrorMessageForErrorCode
 * also fills placeholders in the chosen text. First come the date, time, product name and the
 * bundle's ProductVersion string. Then come positional tokens [1], [2] and so on, taken in order
 * from the caller's argument list. Both tables are instance fields, so the resource strings are
 * read once when a retriever is constructed. An existing instance keeps that text even if the UI
 * culture changes later.
 */
using System;
using System.Collections.Generic;
using SnagitBA.Properties;
using NeverTranslateNS;

namespace SnagitBA.Helpers
{
    class ErrorMessageRetriever
    {
        /// <summary>
        /// Looks up text for a condition key. The match is case-sensitive because the dictionary
        /// uses the default string comparer.
        /// </summary>
        public string GetConditionMessage(string wixMessage)
        {
            // The null-or-empty test runs before ContainsKey because ContainsKey throws on a null
            // key. Null, empty and unlisted keys all get Resources.Unknown_Error.
            if (string.IsNullOrEmpty(wixMessage) || !_mapConditionMessageToString.ContainsKey(wixMessage))
            {
                return Resources.Unknown_Error;
            }

            return _mapConditionMessageToString[wixMessage];
        }

        /// <summary>
        /// Only codes present in the table get substitution. For a code such as 3 or 6 the method
        /// returns early, and args and app are never touched.
        /// </summary>
        public string GetErrorMessageForErrorCode(int errorCode, IList<string> args, SnagitBootstrapperApplication app)
        {
            if (!_mapErrorCodeToString.ContainsKey(errorCode))
            {
                return Resources.Unknown_Error;
            }

            // Replace is ordinal and case-sensitive, so a token is filled only when it appears
            // exactly as written, for example "[Date]". Tokens that are absent leave the string
            // unchanged.
            var errorString = _mapErrorCodeToString[errorCode];
            errorString = errorString.Replace("[Date]".NeverTranslate(), DateTime.Now.ToShortDateString());
            errorString = errorString.Replace("[Time]".NeverTranslate(), DateTime.Now.ToShortTimeString());
            errorString = errorString.Replace("[ProductName]".NeverTranslate(), Resources.ApplicationName);
            // If GetString returns null, String.Replace removes the token rather than inserting
            // text.
            errorString = errorString.Replace("[ProductVersion]".NeverTranslate(), app.GetString("ProductVersion"));

            // Positional tokens are 1-based. With args ["C:\\log.txt", "5"], [1] becomes the path
            // and [2] becomes 5. An empty list leaves any numbered tokens in place, but args
            // itself must not be null.
            int i = 1;
            foreach (var arg in args)
            {
                // Each replacement runs on the string built so far. An argument that itself
                // contains a later token such as [2] is therefore filled again on the next pass.
                errorString = errorString.Replace($"[{i}]".NeverTranslate(), arg);
                i++;
            }

            return errorString;
        }

        /// <summary>
        /// Keys are the exact condition identifiers that callers pass in, and values are the
        /// localized messages shown for them.
        /// </summary>
        private readonly Dictionary<string, string>  _mapConditionMessageToString = new Dictionary<string, string>
        {
            {"Condition_OSNotSupported", Resources.CONDITION_MSG_1},
            {"Condition_AdminRequired", Resources.CONDITION_MSG_2},
            {"Condition_NET", Resources.CONDITION_MSG_3},
            {"Condition_Win10", Resources.CONDITION_MSG_4},
            {"Condition_64Bit", Resources.CONDITION_MSG_5},
            {"Condition_32Bit", Resources.CONDITION_MSG_6},
            {"Condition_64BitNolink", Resources.CONDITION_MSG_7},
            {"Condition_MediaPack", Resources.CONDITION_MSG_8},
            {"Condition_WebView2", Resources.CONDITION_MSG_9}
        };

        /// <summary>
        /// The keys are sparse. Any code without an entry, for example 3, 22 or 1000, falls back to
        /// the unknown-error text.
        /// </summary>
        private readonly Dictionary<int, string> _mapErrorCodeToString = new Dictionary<int, string>
        {
            {0, Resources.ERROR_0},
            {1, Resources.ERROR_1},
            {2, Resources.ERROR_2},
            {4, Resources.ERROR_4},
            {5, Resources.ERROR_5},
            {7, Resources.ERROR_7},
            {8, Resources.ERROR_8},
            {9, Resources.ERROR_9},
            {10, Resources.ERROR_10},
            {11, Resources.ERROR_11},
            {12, Resources.ERROR_12},
            {13, Resources.ERROR_13},
            {14, Resources.ERROR_14},
            {15, Resources.ERROR_15},
            {16, Resources.ERROR_16},
            {17, Resources.ERROR_17},
            {18, Resources.ERROR_18},
            {19, Resources.ERROR_19},
            {20, Resources.ERROR_20},
            {21, Resources.ERROR_21},
            {32, Resources.ERROR_32},
            {33, Resources.ERROR_33},
            {350, Resources.ERROR_3010},
            {1101, Resources.ERROR_1101},
            {1301, Resources.ERROR_1301},
            {1302, Resources.ERROR_1302},
            {1303, Resources.ERROR_1303},
            {1304, Resources.ERROR_1304},
            {1305, Resources.ERROR_1305},
            {1306, Resources.ERROR_1306},
            {1307, Resources.ERROR_1307},
            {1308, Resources.ERROR_1308},
            {1309, Resources.ERROR_1309},
            {1310, Resources.ERROR_1310},
            {1311, Resources.ERROR_1311},
            {1312, Resources.ERROR_1312},
            {1313, Resources.ERROR_1313},
            {1314, Resources.ERROR_1314},
            {1315, Resources.ERROR_1315},
            {1316, Resources.ERROR_1316},
            {1317, Resources.ERROR_1317},
            {1318, Resources.ERROR_1318},
            {1319, Resources.ERROR_1319},
            {1320, Resources.ERROR_1320},
            {1321, Resources.ERROR_1321},
            {1322, Resources.ERROR_1322},
            {1323, Resources.ERROR_1323},
            {1324, Resources.ERROR_1324},
            {1325, Resources.ERROR_1325},
            {1326, Resources.ERROR_1326},
            {1327, Resources.ERROR_1327},
            {1401, Resources.ERROR_1401},
            {1402, Resources.ERROR_1402},
            {1403, Resources.ERROR_1403},
            {1404, Resources.ERROR_1404},
            {1405, Resources.ERROR_1405},
            {1406, Resources.ERROR_1406},
            {1407, Resources.ERROR_1407},
            {1408, Resources.ERROR_1408},
            {1409, Resources.ERROR_1409},
            {1410, Resources.ERROR_1410},
            {1500, Resources.ERROR_1500},
            {1501, Resources.ERROR_1501},
            {1502, Resources.ERROR_1502},
            {1503, Resources.ERROR_1503},
            {1601, Resources.ERROR_1601},
            {1602, Resources.ERROR_1602},
            {1603, Resources.ERROR_1603},
            {1604, Resources.ERROR_1604},
            {1605, Resources.ERROR_1605},
            {1606, Resources.ERROR_1606},
            {1607, Resources.ERROR_1607},
            {1608, Resources.ERROR_1608},
            {1701, Resources.ERROR_1701},
            {1702, Resources.ERROR_1702},
            {1703, Resources.ERROR_1703},
            {1704, Resources.ERROR_1704},
            {1705, Resources.ERROR_1705},
            {1706, Resources.ERROR_1706},
            {1707, Resources.ERROR_1707},
            {1708, Resources.ERROR_1708},
            {1709, Resources.ERROR_1709},
            {1710, Resources.ERROR_1710},
            {1711, Resources.ERROR_1711},
            {1712, Resources.ERROR_1712},
            {1801, Resources.ERROR_1801},
            {1802, Resources.ERROR_1802},
            {1803, Resources.ERROR_1803},
            {1804, Resources.ERROR_1804},
            {1805, Resources.ERROR_1805},
            {1806, Resources.ERROR_1806},
            {1807, Resources.ERROR_1807},
            {1901, Resources.ERROR_1901},
            {1902, Resources.ERROR_1902},
            {1903, Resources.ERROR_1903},
            {1904, Resources.ERROR_1904},
            {1905, Resources.ERROR_1905},
            {1906, Resources.ERROR_1906},
            {1907, Resources.ERROR_1907},
            {1908, Resources.ERROR_1908},
            {1909, Resources.ERROR_1909},
            {1910, Resources.ERROR_1910},
            {1911, Resources.ERROR_1911},
            {1912, Resources.ERROR_1912},
            {1913, Resources.ERROR_1913},
            {1914, Resources.ERROR_1914},
            {1915, Resources.ERROR_1915},
            {1916, Resources.ERROR_1916},
            {1917, Resources.ERROR_1917},
            {1918, Resources.ERROR_1918},
            {1919, Resources.ERROR_1919},
            {1920, Resources.ERROR_1920},
            {1921, Resources.ERROR_1921},
            {1922, Resources.ERROR_1922},
            {1923, Resources.ERROR_1923},
            {1924, Resources.ERROR_1924},
            {1925, Resources.ERROR_1925},
            {1926, Resources.ERROR_1926},
            {3010, Resources.ERROR_3010},
            {25000, Resources.ERROR_SOLVOFEN_NewerVersionFound}
        };
    }
}
