/*
 * Checks that axmltotext prints each node of one XML file through Main, executeCmdLine, execute
 * with a context and executeSubmit, and that Main returns 0 on success and 1 on failure. Run
 * writes a temp file, captures console output, runs the job and waits for the output, then
 * restores the console and deletes the file.
 */
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Programs;
using System;
using System.IO;
using System.Threading;
using Xunit;
public class axmltotextTests
{
	// The root's own default namespace is left out; the prefixed declaration and the child's
	// differing default are listed; nothing follows the final node.
	static readonly string[] Expected = { "root urn:r ", "   xmlns:p=urn:p  ", "   a=1  ", "p:c urn:p ", "   xmlns=urn:r  ", "   b=2  ", "e urn:r ", "p:c urn:p ", "root urn:r " };

	static string[] Run( Action<string> job )
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "<root xmlns='urn:r' xmlns:p='urn:p' a='1'>\n <p:c xmlns='urn:r' b='2'><e/></p:c>\n</root>");
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Output is captured from here on, so the finally block must put the old writer back or
		// later tests would print into this buffer.
		Console.SetOut(output);
		try
		{
			job(file);
			string text = "";
			// A submitted worker writes on another thread; Console's writer locks itself.
			for (int waited = 0; waited < 5000 && text.Split('\n').Length <= Expected.Length; waited += 20)
			{
				Thread.Sleep(20);
				lock (Console.Out) text = output.ToString();
			}
			// Nine expected lines, each ending in a newline, split into ten pieces, which ends the
			// wait; trimming drops the empty last piece.
			return text.TrimEnd('\n').Split('\n');
		}
		finally
		{
			Console.SetOut(console);
			File.Delete(file);
		}
	}

	[Fact]
	public void MainTakesConfigArgumentOutAndPrintsEachNode()
	{
		int code = -1;
		// Opening the file for sole use fails while the reader still holds it.
		Assert.Equal(Expected, Run(file => { code = axmltotext.Main(new[] { @"\config:my.config", file }); new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); }));
		Assert.Equal(0, code);
		// The \config: prefix is stripped and the rest is recorded as the config file name.
		Assert.Equal("my.config", Config.ConfigFileName);
	}

	[Fact]
	public void MainReturnsOneOnMissingOrBrokenFileOrNoArgument()
	{
		Assert.Equal(1, axmltotext.Main(new[] { Path.Combine(Path.GetTempPath(), "missing.xml") }));
		Assert.Equal(1, axmltotext.Main(new string[0]));
		string broken = Path.GetTempFileName();
		File.WriteAllText(broken, "<root><a>");
		Assert.Equal(1, axmltotext.Main(new[] { broken }));
		// Opening the file for sole use shows the failed parse released it.
		new FileStream(broken, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
		File.Delete(broken);
	}

	[Fact]
	public void ExecuteCmdLinePrintsEachNode()
	{
		Assert.Equal(Expected, Run(file => new axmltotext().executeCmdLine(new[] { file })));
	}

	[Fact]
	public void ExecuteWithCallersContextPrintsEachNode()
	{
		Assert.Equal(Expected, Run(file => new axmltotext(new GxContext()).execute(file)));
	}

	[Fact]
	public void ExecuteSubmitPrintsEachNodeFromWorker()
	{
		Assert.Equal(Expected, Run(file => new axmltotext(new GxContext()).executeSubmit(file)));
	}
}
