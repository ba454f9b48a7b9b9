// Stand-in for the registration server, which these machines cannot reach. It listens on the
// URL prefix given on the command line (default http://127.0.0.1:8090/), checks each request's
// hash and issues a new 12-character serial of 0-9 and a-z, never the same twice. It keeps no
// accounts: any user and code are accepted, but the hash must be right.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace RegisterStub
{
    class Program
    {
        private static JavaScriptSerializer m_serializer = new JavaScriptSerializer();
        private static HashSet<string> m_setSerial = new HashSet<string>();
        private static Random m_random = new Random();

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
            listener.Start();
            Console.WriteLine("ready");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string strBody = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(m_serializer.Serialize(Register(strBody)));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        //按键名排序, 拼成 key=value&..., 取UTF-8字节的md5
        private static string Hash(Dictionary<string, string> mapFields)
        {
            string strQuery = string.Join("&", mapFields.OrderBy(o => o.Key, StringComparer.Ordinal).Select(o => o.Key + "=" + o.Value));
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(strQuery));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        private static Dictionary<string, object> Register(string strBody)
        {
            Dictionary<string, string> mapRes = new Dictionary<string, string>();
            foreach (string strPair in strBody.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = strPair.Split('=');
                mapRes[WebUtility.UrlDecode(pair[0])] = pair.Length > 1 ? WebUtility.UrlDecode(pair[1]) : "";
            }
            Dictionary<string, object> mapReply = new Dictionary<string, object>();
            string strHash;
            mapRes.TryGetValue("hash", out strHash);
            mapRes.Remove("hash");
            if (Hash(mapRes) != strHash || !mapRes.ContainsKey("serial") || !mapRes.ContainsKey("user") || !mapRes.ContainsKey("code"))
            {
                mapReply["code"] = 40001;
                mapReply["message"] = "hash校验失败";
                return mapReply;
            }

            string strSerial;
            do
            {
                strSerial = new string(Enumerable.Range(0, 12).Select(i => "0123456789abcdefghijklmnopqrstuvwxyz"[m_random.Next(36)]).ToArray());
            } while (!m_setSerial.Add(strSerial));

            Dictionary<string, string> mapData = new Dictionary<string, string>();
            mapData["serial"] = strSerial;
            mapData["time"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            Dictionary<string, string> mapCheck = new Dictionary<string, string>();
            mapCheck["code"] = mapRes["code"];
            mapCheck["longserial"] = mapRes["serial"];
            mapCheck["serial"] = mapData["serial"];
            mapCheck["time"] = mapData["time"];
            mapCheck["user"] = mapRes["user"];
            mapData["hash"] = Hash(mapCheck);

            mapReply["code"] = 20000;
            mapReply["message"] = null;
            mapReply["data"] = mapData;
            return mapReply;
        }
    }
}
