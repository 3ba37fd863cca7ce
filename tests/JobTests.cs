/*
 * Runs logging and JSON calls through Host inside an ASP.NET application domain, then reads every
 * file under Logs as one string and checks it for the expected lines. Logs is deleted once, before
 * the host starts, so text from earlier runs can't satisfy a check.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using DRAVOVIA.JsonHelper;
using DRAVOVIA.Logger;
using Xunit;

/// <summary>
/// Name defaults to "new" so a failed parse can be told from a parsed object; Next allows a
/// self-loop.
/// </summary>
public class Item
{
	public string Name = "new";
	public Item Next;
}

// Runs a job inside the ASP.NET application domain, during a request.
public class Host : MarshalByRefObject
{
	public string Run(Func<string> job)
	{
		// Gives the calling thread a current request before the job runs.
		HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
		return job();
	}
}

public class JobTests
{
	static readonly string Logs = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "/../Logs");
	static readonly Host Web = Start();

	static Host Start()
	{
		if (Directory.Exists(Logs))
			Directory.Delete(Logs, true);
		// The application's physical root is the parent of the base directory, where Logs also
		// sits.
		return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetDirectoryName(Logs));
	}

	static string Log()
	{
		// Joining every file means a check passes whichever day's file holds the line.
		string text = "";
		foreach (string file in Directory.GetFiles(Logs))
			text += File.ReadAllText(file);
		return text;
	}

	[Fact]
	public void EachLevelWritesItsLine()
	{
		Web.Run(() =>
		{
			LogOperation writer = LogOperation.LogOperationWriter;
			writer.Fatal("m", "C");
			writer.Debug("m", "C");
			writer.Warn("m", "C");
			writer.Info("m", "C");
			writer.Error("m", "C");
			return "";
		});
		foreach (string level in new[] { "fatal", "debug", "warn", "info", "error" })
			Assert.Contains(level + ":ClassName:C\tMsg:m", Log());
	}

	[Fact]
	public void SerializeReturnsJsonOrEmpty()
	{
		Assert.Equal("{\"Name\":\"a\",\"Next\":null}", Web.Run(() => JsonConvertor.SerializeObject(new Item { Name = "a" })));
		Assert.Contains("info:ClassName:JsonConvertor\tMsg:Returned Json Is:{\"Name\":\"a\",\"Next\":null}", Log());
		Assert.Equal("", Web.Run(() =>
		{
			Item loop = new Item();
			// A self-loop is expected to make serialization fail and return "".
			loop.Next = loop;
			return JsonConvertor.SerializeObject(loop);
		}));
		Assert.Contains("error:ClassName:JsonConvertor\tMsg:Serialization Exception:", Log());
	}

	[Fact]
	public void DeserializeReturnsObjectOrNew()
	{
		Assert.Equal("b", Web.Run(() => JsonConvertor.DeserializeObject<Item>("{\"Name\":\"b\"}").Name));
		Assert.Contains("info:ClassName:JsonConvertor\tMsg:Request Json Is:{\"Name\":\"b\"}", Log());
		Assert.Equal("new", Web.Run(() => JsonConvertor.DeserializeObject<Item>("{\"Name\":").Name));
		Assert.Contains("error:ClassName:JsonConvertor\tMsg:Deserialization Exception:", Log());
	}
}
