/*
 * Posts the given fields, form-encoded, to the URL in the RegisterUrl app setting, then blocks on
 * each async step and returns the response body as text.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;

namespace zalvaZo
{
    class Routine
    {
        //向注册服务器申请新的设备序列号, 返回服务器的应答
        public static string RegisterDevice(Dictionary<string, string> mapRes)
        {
            HttpClient client = new HttpClient();
            HttpResponseMessage response = client.PostAsync(ConfigurationManager.AppSettings["RegisterUrl"], new FormUrlEncodedContent(mapRes)).Result;
            return response.Content.ReadAsStringAsync().Result;
        }
    }
}
