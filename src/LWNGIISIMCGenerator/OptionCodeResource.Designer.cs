namespace LWNGIISIMCGenerator
{	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class OptionCodeResource {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal OptionCodeResource() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LWNGIISIMCGenerator.OptionCodeResource", typeof(OptionCodeResource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string LWNGII_ABI_SCIEX_WA {
			get {
				return ResourceManager.GetString("LWNGII_ABI_SCIEX_WA", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_ASTM_D_2163 {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_ASTM_D_2163", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_ASTM_D_2177 {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_ASTM_D_2177", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_ASTM_D_2186 {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_ASTM_D_2186", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_ASTM_D_OXYGENATES {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_ASTM_D_OXYGENATES", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_DHCA {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_DHCA", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_EXLRPT {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_EXLRPT", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTCHEMCDS_QUEEN {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTCHEMCDS_QUEEN", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTGCDUALCHANNEL {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTGCDUALCHANNEL", resourceCulture);
			}
		}

		internal static string LWNGII_AGILENTGCMSAROMATICS {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTGCMSAROMATICS", resourceCulture);
			}
		}

		internal static string LWNGII_AGILENTGCMSOXYGENATES {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTGCMSOXYGENATES", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTHP7890GC {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTHP7890GC", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTICPEXPERT_MC {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTICPEXPERT_MC", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTSIMDIST {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTSIMDIST", resourceCulture);
			}
		}
		
		internal static string LWNGII_AGILENTUV {
			get {
				return ResourceManager.GetString("LWNGII_AGILENTUV", resourceCulture);
			}
		}
		
		internal static string LWNGII_TALRIZO_FTIR {
			get {
				return ResourceManager.GetString("LWNGII_TALRIZO_FTIR", resourceCulture);
			}
		}
		
		internal static string LWNGII_TALRIZO_NIR {
			get {
				return ResourceManager.GetString("LWNGII_TALRIZO_NIR", resourceCulture);
			}
		}
		
		internal static string LWNGII_TALRIZO_NIRT {
			get {
				return ResourceManager.GetString("LWNGII_TALRIZO_NIRT", resourceCulture);
			}
		}
		
		internal static string LWNGII_ANTONPAARDMA {
			get {
				return ResourceManager.GetString("LWNGII_ANTONPAARDMA", resourceCulture);
			}
		}
		
		internal static string LWNGII_ANTONPAARVISCOSITY {
			get {
				return ResourceManager.GetString("LWNGII_ANTONPAARVISCOSITY", resourceCulture);
			}
		}
		
		internal static string LWNGII_ANTOPAARNIRALCOLYZER {
			get {
				return ResourceManager.GetString("LWNGII_ANTOPAARNIRALCOLYZER", resourceCulture);
			}
		}
		
		internal static string LWNGII_ASTORIAPACIFICFASPACII {
			get {
				return ResourceManager.GetString("LWNGII_ASTORIAPACIFICFASPACII", resourceCulture);
			}
		}
		
		internal static string LWNGII_CCS {
			get {
				return ResourceManager.GetString("LWNGII_CCS", resourceCulture);
			}
		}
		
		internal static string LWNGII_SOLRIREL_GC1 {
			get {
				return ResourceManager.GetString("LWNGII_SOLRIREL_GC1", resourceCulture);
			}
		}
		
		internal static string LWNGII_DHA_COMPASS {
			get {
				return ResourceManager.GetString("LWNGII_DHA_COMPASS", resourceCulture);
			}
		}
		
		internal static string LWNGII_DRAGONDHA {
			get {
				return ResourceManager.GetString("LWNGII_DRAGONDHA", resourceCulture);
			}
		}
		
		internal static string LWNGII_GRABNERMINIVAP {
			get {
				return ResourceManager.GetString("LWNGII_GRABNERMINIVAP", resourceCulture);
			}
		}
		
		internal static string LWNGII_HFRPC {
			get {
				return ResourceManager.GetString("LWNGII_HFRPC", resourceCulture);
			}
		}
		
		internal static string LWNGII_HIDEXLSCOUNTER {
			get {
				return ResourceManager.GetString("LWNGII_HIDEXLSCOUNTER", resourceCulture);
			}
		}
		
		internal static string LWNGII_KOHLER_ADA {
			get {
				return ResourceManager.GetString("LWNGII_KOHLER_ADA", resourceCulture);
			}
		}
		
		internal static string LWNGII_LECO {
			get {
				return ResourceManager.GetString("LWNGII_LECO", resourceCulture);
			}
		}

		internal static string LWNGII_LECO_NITROGEN {
			get {
				return ResourceManager.GetString("LWNGII_LECO_NITROGEN", resourceCulture);
			}
		}

		internal static string LWNGII_MASSHUNTER_WA {
			get {
				return ResourceManager.GetString("LWNGII_MASSHUNTER_WA", resourceCulture);
			}
		}
		
		internal static string LWNGII_MASSLYNX_OISC {
			get {
				return ResourceManager.GetString("LWNGII_MASSLYNX_OISC", resourceCulture);
			}
		}
		
		internal static string LWNGII_METROHM_798 {
			get {
				return ResourceManager.GetString("LWNGII_METROHM_798", resourceCulture);
			}
		}
		
		internal static string LWNGII_METROHMAUTOTITRATOR {
			get {
				return ResourceManager.GetString("LWNGII_METROHMAUTOTITRATOR", resourceCulture);
			}
		}
		
		internal static string LWNGII_METROHMIC {
			get {
				return ResourceManager.GetString("LWNGII_METROHMIC", resourceCulture);
			}
		}
		
		internal static string LWNGII_MIRIONALPHABETACOUNTER {
			get {
				return ResourceManager.GetString("LWNGII_MIRIONALPHABETACOUNTER", resourceCulture);
			}
		}
		
		internal static string LWNGII_MIRIONGAMMASPECTROMETER {
			get {
				return ResourceManager.GetString("LWNGII_MIRIONGAMMASPECTROMETER", resourceCulture);
			}
		}
		
		internal static string LWNGII_MIRIONGASALPHABETACOUNTER {
			get {
				return ResourceManager.GetString("LWNGII_MIRIONGASALPHABETACOUNTER", resourceCulture);
			}
		}
		
		internal static string LWNGII_MTLRLABXAT {
			get {
				return ResourceManager.GetString("LWNGII_MTLRLABXAT", resourceCulture);
			}
		}
		
		internal static string LWNGII_PACOPTIDISTILLATION {
			get {
				return ResourceManager.GetString("LWNGII_PACOPTIDISTILLATION", resourceCulture);
			}
		}
		
		internal static string LWNGII_PC {
			get {
				return ResourceManager.GetString("LWNGII_PC", resourceCulture);
			}
		}
		
		internal static string LWNGII_PENSKYMARTENSSETAFLASHPOINTTESTER {
			get {
				return ResourceManager.GetString("LWNGII_PENSKYMARTENSSETAFLASHPOINTTESTER", resourceCulture);
			}
		}
		
		internal static string LWNGII_PKIAASYNGISTIX {
			get {
				return ResourceManager.GetString("LWNGII_PKIAASYNGISTIX", resourceCulture);
			}
		}
		
		internal static string LWNGII_PKIDIESELFTIR {
			get {
				return ResourceManager.GetString("LWNGII_PKIDIESELFTIR", resourceCulture);
			}
		}
		
		internal static string LWNGII_PMDMICRODISTILLATION {
			get {
				return ResourceManager.GetString("LWNGII_PMDMICRODISTILLATION", resourceCulture);
			}
		}
		
		internal static string LWNGII_SEAL_AQ {
			get {
				return ResourceManager.GetString("LWNGII_SEAL_AQ", resourceCulture);
			}
		}
		
		internal static string LWNGII_TELEDYNETOC {
			get {
				return ResourceManager.GetString("LWNGII_TELEDYNETOC", resourceCulture);
			}
		}
		
		internal static string LWNGII_TFOUT {
			get {
				return ResourceManager.GetString("LWNGII_TFOUT", resourceCulture);
			}
		}
		
		internal static string LWNGII_THERMO_KONE {
			get {
				return ResourceManager.GetString("LWNGII_THERMO_KONE", resourceCulture);
			}
		}
		
		internal static string LWNGII_THERMOFISHERICP_ICAP {
			get {
				return ResourceManager.GetString("LWNGII_THERMOFISHERICP_ICAP", resourceCulture);
			}
		}

		internal static string LWNGII_THERMOFISHERICP_QTEGRA {
			get {
				return ResourceManager.GetString("LWNGII_THERMOFISHERICP_QTEGRA", resourceCulture);
			}
		}
		
		internal static string LWNGII_THERMOQ_OISC {
			get {
				return ResourceManager.GetString("LWNGII_THERMOQ_OISC", resourceCulture);
			}
		}
		
		internal static string LWNGII_VARIANDHACOMPASS {
			get {
				return ResourceManager.GetString("LWNGII_VARIANDHACOMPASS", resourceCulture);
			}
		}
		
		internal static string LWNGII_WATERS_XEVOTQS {
			get {
				return ResourceManager.GetString("LWNGII_WATERS_XEVOTQS", resourceCulture);
			}
		}

		internal static string LWNGII_WATERSEMPOWERCHROMATOGRAPHY {
			get {
				return ResourceManager.GetString("LWNGII_WATERSEMPOWERCHROMATOGRAPHY", resourceCulture);
			}
		}
		
		internal static string LWNGIITHERMOFISCHERCHROMATOGRAPHY {
			get {
				return ResourceManager.GetString("LWNGIITHERMOFISCHERCHROMATOGRAPHY", resourceCulture);
			}
		}
	}
}
