using System.Globalization;
using evderix.Entities;
using evderix.Utils;
using Newtonsoft.Json.Linq;

namespace evderix.Controllers
{
    /// <summary>
    /// Calls that need no signed-in user: the version check and the sign-in.
    /// </summary>
    class BasicsController
    {
        /// <summary>
        /// The server's current version. Throws when the server can't be reached or the reply is
        /// not a number; Program catches it.
        /// </summary>
        public static decimal GetVer()
        {
            return decimal.Parse(ServerHelper.ReadString("version", "{}").Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The signed-in user, or null with the server's message for the caller to show.
        /// </summary>
        public static UserInfo Login(string username, string password, out string message)
        {
            JObject data = new JObject();
            data["Username"] = username;
            data["Password"] = password;

            JObject reply = ServerHelper.ReadObject("login", data);
            if (reply == null)
            {
                message = "پەیوەندی بە ڕاژەکارەوە نەکرا";
                return null;
            }

            message = Helper.GetString(reply["Message"], "");
            if (Helper.GetInt(reply["Status"], -1) != 1 || reply["User"] == null)
                return null;
            return reply["User"].ToObject<UserInfo>();
        }
    }
}
