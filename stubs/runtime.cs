// Stand-in for the runtime library that src/axmltotext.cs is written against: only the members
// that file calls, written from those calls. XML reading is handed on to System.Xml.
using GeneXus.Application;
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
namespace GeneXus.Cache { }
namespace GeneXus.Data.ADO { }
namespace GeneXus.Data.NTier.ADO { }
namespace GeneXus.Metadata { }
namespace GeneXus.Reorg { }
namespace GeneXus.Resources { }
namespace GeneXus.Security { }
namespace GeneXus.Services { }
namespace GeneXus.Web.Security { }
namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		string GetPhysicalPath( );
		void StatusMessage( string text );
		void CloseConnections( );
	}

	public class GxContext : IGxContext
	{
		private string physicalPath = Directory.GetCurrentDirectory();

		public short Gx_err { get; set; }

		public void SetDefaultTheme( string theme )
		{
		}

		public void SetSubmitInitialConfig( IGxContext context )
		{
			physicalPath = context.GetPhysicalPath();
		}

		public string GetPhysicalPath( )
		{
			return physicalPath;
		}

		public void StatusMessage( string text )
		{
			Console.WriteLine(text);
		}

		/// <summary>
		/// No connections are opened or closed in this stub, while the GeneXus runtime closes the
		/// database connections held by the context here.
		/// </summary>
		public void CloseConnections( )
		{
		}
	}
}
namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context ;
		protected bool IsMain ;

		public abstract void initialize( );

		public abstract void cleanup( );

		// Ends this procedure's run only: the process and a submitting caller go on.
		protected void exitApplication( )
		{
			Console.Out.Flush();
		}

		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return delegate( object state )
			{
				Thread.CurrentThread.CurrentCulture = culture;
				callback(state);
			};
		}
	}
}
namespace GeneXus.Configuration
{
	public static class Config
	{
		public static string ConfigFileName { get; set; }
	}
}
namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		/// <summary>
		/// The body is empty, so no data stores are loaded or configured, unlike the GeneXus
		/// runtime, which sets up the application's data stores for the context here.
		/// </summary>
		public static void LoadDataStores( IGxContext context )
		{
		}
	}
}
namespace GeneXus.Utils
{
	public static class GXUtil
	{
		// Stands in for the system's event log.
		public static void SaveToEventLog( string source, Exception exc )
		{
			Console.Error.WriteLine(source + ": " + exc.Message);
		}
	}

	public static class StringUtil
	{
		public static string Format( string format, params string[] args )
		{
			return Regex.Replace(format, "%[1-9]", match => args[match.Value[1] - '1']);
		}

		public static string Str( decimal value, int length, int decimals )
		{
			return value.ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
		}

		public static string LTrim( string text )
		{
			return text.TrimStart();
		}

		public static int StrCmp( string left, string right )
		{
			return string.CompareOrdinal(left, right);
		}
	}
}
namespace GeneXus.XML
{
	public class GXXMLReader
	{
		private string basePath ;
		private XmlReader reader ;

		public GXXMLReader( string basePath )
		{
			this.basePath = basePath;
		}

		public void Open( string fileName )
		{
			reader = XmlReader.Create(Path.Combine(basePath, fileName), new XmlReaderSettings { IgnoreWhitespace = true });
		}

		// False once there is no node left to read.
		public bool Read( )
		{
			return reader.Read();
		}

		public void Close( )
		{
			reader.Close();
		}

		public string Name
		{
			get { return reader.Name; }
		}

		public string NamespaceURI
		{
			get { return reader.NamespaceURI; }
		}

		public int NodeType
		{
			get { return (int)reader.NodeType; }
		}

		public int AttributeCount
		{
			get { return reader.AttributeCount; }
		}

		// Attribute indexes run from 1 to AttributeCount.
		public string GetAttributeName( int index )
		{
			reader.MoveToAttribute(index - 1);
			string name = reader.Name;
			reader.MoveToElement();
			return name;
		}

		public string GetAttributeByIndex( int index )
		{
			return reader.GetAttribute(index - 1);
		}

		// System.Xml has expanded entities already.
		public string GetAttEntityValueByIndex( int index )
		{
			return GetAttributeByIndex(index);
		}
	}
}
