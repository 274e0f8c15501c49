using System.Text;
using System.Web.UI;

namespace Infragistics.UltraChart.Render.ActiveImage
{
	/// <summary>
	/// CIMEventDelegate is a container class for encapsulating user-provided
	/// client-side script code.
	/// <p>
	/// It provides a mechanism for adding client-side interactivity to
	/// a chart image.
	/// </p>
	/// Use of the CIMEventDelegate class is simple, and is explained by this example:
	/// <code>
	/// CIMEventDelegate delegate = new CIMEventDelegate(); // create delegate object
	/// delegate.Name   = "oreoEventHandler";
	/// delegate.Language = ScriptLanguage.JavaScript;
	/// delegate.Arguments= "a, row, b, c, e";
	/// 
	/// delegate.Code =
	///	"alert(\"You hit row \"+row+\" on this ring!\")";
	/// </code>
	/// </summary>
	public class CIMEventDelegate
	{
		/// <summary>
		/// an individual chart item has moused on to it.
		/// </summary>
		public static readonly int MOUSE_OVER			= 1;

		/// <summary>
		/// a mouse has exited from an individual chart item.
		/// </summary>
		public static readonly int MOUSE_OUT			= 2;

		/// <summary>
		/// an individual chart item has been clicked.
		/// </summary>
		public static readonly int MOUSE_CLICKED		= 4;
                                                     
		/// <summary>
		/// an individual chart item has been drilled down into.
		/// </summary>
		public static readonly int DRILLED_DOWN=8;

		//<summary>
		//	an individual chart time has been double-clicked.
		//</summary> 
		public static readonly int MOUSE_DOUBLECLICKED=16;                                                     
	
		private ScriptLanguage m_lang;

		private string m_URL	= "";
		private string m_code	= "";
		private string m_name	= "";
		/// <summary>
		/// This default argument list is used unless Arguments is set.
		/// </summary>
		private string m_funcArgs= "this_ref, row, column, event_name";
		private string m_decl	= "";

		/// <summary>
		/// Constructs a new CIMEventDelegate with the default JavaScript
		/// scripting language.
		/// </summary>
		public CIMEventDelegate() 
		{
			m_lang = ScriptLanguage.JavaScript;
		}

		/// <summary>
		/// Constructs a new CIMEventDelegate with the specified scripting
		/// language.
		/// </summary>
		/// <param name="name">The language.</param>
		public CIMEventDelegate(ScriptLanguage name) 
		{
			m_lang = name;
		}


		/// <summary>
		/// Constructs a new named CIMEventDelegate with the default JavaScript
		/// language.
		/// </summary>
		/// <param name="name">The name.</param>
		public CIMEventDelegate(string name) 
		{
			m_name = name;
		}

		/// <summary>
		/// Constructs a new named CIMEventDelegate with the specified language.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="language">The language.</param>
		public CIMEventDelegate(string name, ScriptLanguage language) 
		{
			m_name = name;
			m_lang = language;
		}

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>Target URL for event handler, if different from the delegate name.
		/// </value>
		public string URL
		{
			get {
				return m_URL;
			}
			set {
				m_URL = value;
			}
		}

		/// <summary>
		/// Gets or sets the arguments as each individual arguments as a list 
		/// delimited by commans.
		/// </summary>
		/// <value>Formal parameters</value>
		public object Arguments
		{
			get {
				return m_funcArgs;
			}
			// A string is stored as given. A string array is joined with commas, so {"a","b"}
			// becomes "a,b". An empty array would throw. Any other type is ignored.
			set 
			{
				if (value is string)
					m_funcArgs = (string)value;
				else if (value is string[])
				{
					m_funcArgs = ((string[])value)[0];

					// starting at index one, continue adding items to the string.
					for (int i=1; i<((string[])value).Length ;i++)
						m_funcArgs += ","+((string[])value)[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the code.
		/// </summary>
		/// <value>Fragment of client-side script code to use as the body of the
		/// resulting client-side event handler that this delegate will define.</value>
		public string Code
		{
			get {
				return m_code;
			}
			set {
				m_code = value;
			}
		}

		/// <summary>
		/// Gets or sets the client-side scripting language to use.
		/// </summary>
		/// <value>Specify Language.JavaScript, Languagge.VBScript here.</value>
		public ScriptLanguage Language
		{
			get {
				return m_lang;
			}
			set {
				m_lang = value;
			}
		}
		
		/// <summary>
		/// Get or set this delegate's name in the client-side environment.
		/// The name should be globally unique, or unique within its own chart.
		/// </summary>
		public string Name
		{
			get {
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the declare specifier which will be included prior to the
		/// generated event function.
		/// </summary>
		/// <value>Client-side script code, as per the specification of the
		/// <see cref="Code"/> property.</value>
		public string DeclSpec
		{
			get {
				return m_decl;
			}
			set{
				m_decl = value;
			}
		}
		
			
		// returns the constructed client-side event handler code based
		// on the properties stored in this event object.
		/// <summary>
		/// Returns a string formatted for inclusion in an HTML page.  
		/// It represents the client-side
		/// code to be attached to a given event occuring at some location
		/// inside the client-side's chart image's image map.
		/// </summary>
		/// <returns>Client-side code that will act as this object's delegate
		/// with respect to the event that it is lodged under.
		/// </returns>
		public override string ToString()
		{
			ScriptConstants sc = new ScriptConstants();
			sc.Language = m_lang;
			StringBuilder sb = new StringBuilder();
			sb.Append("<!-- ").Append(sc.getName())
				.Append(" code for listener ").Append(m_name)
				.Append("  BEGIN -->\n");

			sb.Append(sc.getTagBegin()).Append("\n");
			sb.Append(m_decl).Append("\n\n");
			sb.Append(sc.getFuncOpen(m_name, m_funcArgs)).Append("\n");
			sb.Append(Code).Append("\n");
			sb.Append(sc.getFuncClose()).Append("\n");
			sb.Append(sc.getTagEnd()).Append("\n");
			sb.Append("<!-- ").Append(sc.getName())
				.Append(" code for listener ").Append(m_name)
				.Append(" END -->\n");
			return sb.ToString();
		}
	}
}
