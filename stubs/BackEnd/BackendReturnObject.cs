// Stand-in for the game server's SDK (BackEnd): the answer of one call (status code, success, JSON value).
using LitJson;

namespace BackEnd
{
    public class BackendReturnObject
    {
        private string statusCode = string.Empty;
        private bool success;
        private string json;

        public BackendReturnObject()
        {
        }

        internal BackendReturnObject(string statusCode, bool success, JsonData value)
        {
            this.statusCode = statusCode;
            this.success = success;
            json = value.ToJson();
        }

        public bool IsSuccess()
        {
            return success;
        }

        public string GetStatusCode()
        {
            return statusCode;
        }

        public JsonData GetReturnValuetoJSON()
        {
            return json == null ? null : JsonMapper.ToObject(json);
        }

        public void Clear()
        {
            statusCode = string.Empty;
            success = false;
            json = null;
        }

        public override string ToString()
        {
            return "StatusCode : " + statusCode + "\nReturnValue : " + json;
        }
    }
}
