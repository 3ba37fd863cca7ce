<%@ WebHandler Language="C#" Class="Json" %>
using System.Collections.Generic;
using System.IO;
using System.Web;
using DRAVOVIA.JsonHelper;

public class Json : IHttpHandler
{
	public bool IsReusable { get { return true; } }

	public void ProcessRequest(HttpContext context)
	{
		string body = new StreamReader(context.Request.InputStream).ReadToEnd();
		context.Response.ContentType = "application/json";
		context.Response.Write(JsonConvertor.SerializeObject(JsonConvertor.DeserializeObject<Dictionary<string, object>>(body)));
	}
}
