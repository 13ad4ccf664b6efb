/*
 * Reads an XML file node by node and reports each node's name and namespace, then its attributes,
 * as status messages on the execution context. A run starts from Main, from executeCmdLine, from
 * execute, or on a thread-pool thread through executeSubmit. Each path sets the file name, calls
 * initialize to create the reader, and then calls executePrivate. Cleanup closes the context's
 * connections only when the instance created its own context.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Configuration;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Services;
using GeneXus.Utils;
using GeneXus.Web.Security;
using GeneXus.XML;
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Threading;
namespace GeneXus.Programs
{
	public class axmltotext : GXProcedure
	{
		public static int Main( string[] args )
		{
			try
			{
				System.Collections.ArrayList filteredArgs = new System.Collections.ArrayList();
				foreach (string arg in args)
				{
					if (arg.StartsWith(@"\config:"))
					{
						// Strip 8 for "\config:"
						Config.ConfigFileName = arg.Substring(8);
						continue;
					}
					filteredArgs.Add(arg);
				}
				// The arguments left after the config entries are positional, so the first of them
				// is the file name, and with none the name is empty.
				args = (string[]) filteredArgs.ToArray(typeof(string));
				string Path = new string(' ', 0);
				if (args.Length >= 1)
				{
					Path = args[0];
				}
				else
				{
					Path = "";
				}
				new axmltotext().execute(Path);
				return 0;
			}
			catch (Exception exc)
			{
				// A failed run is logged and gives exit code 1, while a completed run gives 0.
				GXUtil.SaveToEventLog("Design", exc);
				Console.WriteLine(exc.ToString());
				return 1;
			}
		}

		public void executeCmdLine( string[] args)
		{

		   String Path = new string(' ', 0);
		   if (args.Length >= 1)
		   {
			   Path = args[0];
		   }
		   else
		   {
			   Path = "";
		   }

		   execute(Path
			 );

		}

		public axmltotext( )
		{
			context = new GxContext( );
				DataStoreUtil.LoadDataStores( context);
			// Only this constructor sets IsMain, so a caller that passes in its own context keeps
			// its connections open after cleanup.
			IsMain = true;
			context.SetDefaultTheme("Carmine");
		}

		public axmltotext( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_Filename )
		{
			this.AV9Filename = aP0_Filename;
			// initialize must run before executePrivate, because it creates the reader that
			// executePrivate opens.
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_Filename )
		{
			axmltotext objaxmltotext;
			objaxmltotext = new axmltotext();
			objaxmltotext.AV9Filename = aP0_Filename;
			objaxmltotext.context.SetSubmitInitialConfig(context) ;
			objaxmltotext.initialize();
			// The submitted copy runs with its own context, and executePrivateCatch catches its
			// exceptions so they cannot end the process from a pool thread.
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objaxmltotext);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((axmltotext)stateInfo).executePrivate();
			}
			catch (Exception exc)
			{
				GXUtil.SaveToEventLog("Design",exc);
				Console.WriteLine(exc.ToString());
			}
		}

		void executePrivate( )
		{
			AV8XmlReader.Open(AV9Filename) ;
			try
			{
				while ( AV8XmlReader.Read() )
				{
					AV11string = StringUtil.Format( "%1 %2 ", AV8XmlReader.Name, AV8XmlReader.NamespaceURI, StringUtil.LTrim( StringUtil.Str( AV8XmlReader.NodeType, 4, 0)), StringUtil.LTrim( StringUtil.Str( 1, 4, 0)), "", "", "", "", "");
					context.StatusMessage( AV11string);
					AV10i = 1;
					// Attributes are indexed from 1 through AttributeCount, inclusive.
					while ( AV10i <= AV8XmlReader.AttributeCount )
					{
						AV14Attname = AV8XmlReader.GetAttributeName(AV10i);
						// An xmlns declaration whose value equals the node's own namespace is
						// skipped, so <a xmlns="urn:x"/> prints only the node line "a urn:x".
						if ( ! ( ( StringUtil.StrCmp(AV14Attname, "xmlns") == 0 ) && ( StringUtil.StrCmp(AV8XmlReader.NamespaceURI, AV8XmlReader.GetAttributeByIndex(AV10i)) == 0 ) ) )
						{
							AV11string = StringUtil.Format( "   %1=%3  ", AV14Attname, AV8XmlReader.GetAttEntityValueByIndex(AV10i), AV8XmlReader.GetAttributeByIndex(AV10i), "", "", "", "", "", "");
							context.StatusMessage( AV11string);
						}
						AV10i = (short)(AV10i+1);
					}
				}
			}
			finally
			{
				// The reader is closed even when Read throws, but cleanup runs only after the
				// whole file has been read.
				AV8XmlReader.Close();
			}
			cleanup();
		}

		public override void cleanup( )
		{
			this.CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			// A new reader is created on each initialize, so every execute starts with a fresh
			// one.
			AV8XmlReader = new GeneXus.XML.GXXMLReader(context.GetPhysicalPath());
			AV11string = "";
			AV14Attname = "";
			context.Gx_err = 0;
		}

		private short AV10i ;
		private string AV14Attname ;
		private string AV9Filename ;
		private string AV11string ;
		private GeneXus.XML.GXXMLReader AV8XmlReader ;
	}

}
