using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace App.Assets
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class LocalizedAssets
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal LocalizedAssets()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager(StringTable.TextEntry239(), typeof(LocalizedAssets).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap BitmapResource001()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry240(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource002()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry241(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource003()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry242(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource004()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry243(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource005()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry244(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource006()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry245(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource007()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry246(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource008()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry247(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource009()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry248(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource001()
		{
			return ResourceManager.GetString(StringTable.TextEntry249(), resourceCulture);
		}

		internal static string StringResource002()
		{
			return ResourceManager.GetString(StringTable.TextEntry250(), resourceCulture);
		}

		internal static string StringResource003()
		{
			return ResourceManager.GetString(StringTable.TextEntry251(), resourceCulture);
		}

		internal static Bitmap BitmapResource010()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry252(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource011()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry253(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource012()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry254(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource013()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry255(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource014()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry256(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource015()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry257(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource016()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry258(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource017()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry259(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource018()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry260(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource004()
		{
			return ResourceManager.GetString(StringTable.TextEntry261(), resourceCulture);
		}

		internal static string StringResource005()
		{
			return ResourceManager.GetString(StringTable.TextEntry262(), resourceCulture);
		}

		internal static string StringResource006()
		{
			return ResourceManager.GetString(StringTable.TextEntry263(), resourceCulture);
		}

		internal static string StringResource007()
		{
			return ResourceManager.GetString(StringTable.TextEntry264(), resourceCulture);
		}

		internal static Bitmap BitmapResource019()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry265(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource020()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry266(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource021()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry267(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource022()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry268(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource023()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry269(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource024()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry270(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource025()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry271(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource026()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry272(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource027()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry273(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource028()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry274(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource029()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry275(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource030()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry276(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource031()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry277(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource032()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry278(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource033()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry279(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource034()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry280(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource035()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry281(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource036()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry282(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource037()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry283(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource008()
		{
			return ResourceManager.GetString(StringTable.TextEntry284(), resourceCulture);
		}

		internal static string StringResource009()
		{
			return ResourceManager.GetString(StringTable.TextEntry285(), resourceCulture);
		}

		internal static string StringResource010()
		{
			return ResourceManager.GetString(StringTable.TextEntry286(), resourceCulture);
		}

		internal static string StringResource011()
		{
			return ResourceManager.GetString(StringTable.TextEntry287(), resourceCulture);
		}

		internal static string StringResource012()
		{
			return ResourceManager.GetString(StringTable.TextEntry288(), resourceCulture);
		}

		internal static string StringResource013()
		{
			return ResourceManager.GetString(StringTable.TextEntry289(), resourceCulture);
		}

		internal static string StringResource014()
		{
			return ResourceManager.GetString(StringTable.TextEntry290(), resourceCulture);
		}

		internal static string StringResource015()
		{
			return ResourceManager.GetString(StringTable.TextEntry291(), resourceCulture);
		}

		internal static string StringResource016()
		{
			return ResourceManager.GetString(StringTable.TextEntry292(), resourceCulture);
		}

		internal static string StringResource017()
		{
			return ResourceManager.GetString(StringTable.TextEntry293(), resourceCulture);
		}

		internal static string StringResource018()
		{
			return ResourceManager.GetString(StringTable.TextEntry294(), resourceCulture);
		}

		internal static string StringResource019()
		{
			return ResourceManager.GetString(StringTable.TextEntry295(), resourceCulture);
		}

		internal static string StringResource020()
		{
			return ResourceManager.GetString(StringTable.TextEntry296(), resourceCulture);
		}

		internal static Bitmap BitmapResource038()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry297(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource039()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry298(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource021()
		{
			return ResourceManager.GetString(StringTable.TextEntry299(), resourceCulture);
		}

		internal static Bitmap BitmapResource040()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry300(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource041()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry301(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource042()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry302(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource043()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry303(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource044()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry304(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource045()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry305(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource046()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry306(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource047()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry307(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource048()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry308(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource049()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry309(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource050()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry310(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource051()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry311(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource052()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry312(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource053()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry313(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource054()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry314(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource055()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry315(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource056()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry316(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource057()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry317(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource058()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry318(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource059()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry319(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource022()
		{
			return ResourceManager.GetString(StringTable.TextEntry320(), resourceCulture);
		}

		internal static string StringResource023()
		{
			return ResourceManager.GetString(StringTable.TextEntry321(), resourceCulture);
		}

		internal static Bitmap BitmapResource060()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry322(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource061()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry323(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource062()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry324(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource024()
		{
			return ResourceManager.GetString(StringTable.TextEntry123(), resourceCulture);
		}

		internal static string StringResource025()
		{
			return ResourceManager.GetString(StringTable.TextEntry325(), resourceCulture);
		}

		internal static string StringResource026()
		{
			return ResourceManager.GetString(StringTable.TextEntry326(), resourceCulture);
		}

		internal static Bitmap BitmapResource063()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry327(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource064()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry328(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource065()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry329(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource066()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry330(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource067()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry331(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource027()
		{
			return ResourceManager.GetString(StringTable.TextEntry332(), resourceCulture);
		}

		internal static string StringResource028()
		{
			return ResourceManager.GetString(StringTable.TextEntry333(), resourceCulture);
		}

		internal static string StringResource029()
		{
			return ResourceManager.GetString(StringTable.TextEntry334(), resourceCulture);
		}

		internal static Bitmap BitmapResource068()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry335(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource069()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry336(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource070()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry337(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource071()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry338(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource072()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry339(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource073()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry340(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource074()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry341(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource075()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry342(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource076()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry343(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource030()
		{
			return ResourceManager.GetString(StringTable.TextEntry344(), resourceCulture);
		}

		internal static string StringResource031()
		{
			return ResourceManager.GetString(StringTable.TextEntry345(), resourceCulture);
		}

		internal static Bitmap BitmapResource077()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry346(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource032()
		{
			return ResourceManager.GetString(StringTable.TextEntry347(), resourceCulture);
		}

		internal static string StringResource033()
		{
			return ResourceManager.GetString(StringTable.TextEntry348(), resourceCulture);
		}

		internal static Bitmap BitmapResource078()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry349(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource079()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry350(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource080()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry351(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource081()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry352(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource082()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry353(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource083()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry354(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource084()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry355(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource085()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry356(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource086()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry357(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource087()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry358(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource088()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry236(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource089()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry359(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource090()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry360(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource034()
		{
			return ResourceManager.GetString(StringTable.TextEntry361(), resourceCulture);
		}

		internal static string StringResource035()
		{
			return ResourceManager.GetString(StringTable.TextEntry362(), resourceCulture);
		}

		internal static string StringResource036()
		{
			return ResourceManager.GetString(StringTable.TextEntry363(), resourceCulture);
		}

		internal static string StringResource037()
		{
			return ResourceManager.GetString(StringTable.TextEntry364(), resourceCulture);
		}

		internal static string StringResource038()
		{
			return ResourceManager.GetString(StringTable.TextEntry365(), resourceCulture);
		}

		internal static Bitmap BitmapResource091()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry366(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource039()
		{
			return ResourceManager.GetString(StringTable.TextEntry367(), resourceCulture);
		}

		internal static string StringResource040()
		{
			return ResourceManager.GetString(StringTable.TextEntry368(), resourceCulture);
		}

		internal static string StringResource041()
		{
			return ResourceManager.GetString(StringTable.TextEntry369(), resourceCulture);
		}

		internal static string StringResource042()
		{
			return ResourceManager.GetString(StringTable.TextEntry370(), resourceCulture);
		}

		internal static string StringResource043()
		{
			return ResourceManager.GetString(StringTable.TextEntry371(), resourceCulture);
		}

		internal static string StringResource044()
		{
			return ResourceManager.GetString(StringTable.TextEntry372(), resourceCulture);
		}

		internal static string StringResource045()
		{
			return ResourceManager.GetString(StringTable.TextEntry373(), resourceCulture);
		}

		internal static Icon IconResource001()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry374(), resourceCulture);
			return (Icon)obj;
		}

		internal static Bitmap BitmapResource092()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry375(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource093()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry376(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource094()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry377(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource095()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry378(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource096()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry379(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource046()
		{
			return ResourceManager.GetString(StringTable.TextEntry380(), resourceCulture);
		}

		internal static string StringResource047()
		{
			return ResourceManager.GetString(StringTable.TextEntry381(), resourceCulture);
		}

		internal static Bitmap BitmapResource097()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry382(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource098()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry383(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource099()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry384(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource048()
		{
			return ResourceManager.GetString(StringTable.TextEntry385(), resourceCulture);
		}

		internal static string StringResource049()
		{
			return ResourceManager.GetString(StringTable.TextEntry386(), resourceCulture);
		}

		internal static string StringResource050()
		{
			return ResourceManager.GetString(StringTable.TextEntry387(), resourceCulture);
		}

		internal static string StringResource051()
		{
			return ResourceManager.GetString(StringTable.TextEntry388(), resourceCulture);
		}

		internal static string StringResource052()
		{
			return ResourceManager.GetString(StringTable.TextEntry389(), resourceCulture);
		}

		internal static string StringResource053()
		{
			return ResourceManager.GetString(StringTable.TextEntry390(), resourceCulture);
		}

		internal static Bitmap BitmapResource100()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry391(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource101()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry392(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource102()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry393(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource103()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry394(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource054()
		{
			return ResourceManager.GetString(StringTable.TextEntry395(), resourceCulture);
		}

		internal static string StringResource055()
		{
			return ResourceManager.GetString(StringTable.TextEntry396(), resourceCulture);
		}

		internal static Bitmap BitmapResource104()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry397(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource056()
		{
			return ResourceManager.GetString(StringTable.TextEntry398(), resourceCulture);
		}

		internal static string StringResource057()
		{
			return ResourceManager.GetString(StringTable.TextEntry399(), resourceCulture);
		}

		internal static string StringResource058()
		{
			return ResourceManager.GetString(StringTable.TextEntry400(), resourceCulture);
		}

		internal static string StringResource059()
		{
			return ResourceManager.GetString(StringTable.TextEntry401(), resourceCulture);
		}

		internal static string StringResource060()
		{
			return ResourceManager.GetString(StringTable.TextEntry402(), resourceCulture);
		}

		internal static string StringResource061()
		{
			return ResourceManager.GetString(StringTable.TextEntry403(), resourceCulture);
		}

		internal static Bitmap BitmapResource105()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry404(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource106()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry405(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource107()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry406(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource108()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry407(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource109()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry408(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource110()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry409(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource062()
		{
			return ResourceManager.GetString(StringTable.TextEntry410(), resourceCulture);
		}

		internal static Bitmap BitmapResource111()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry411(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource112()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry412(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource113()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry413(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource114()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry414(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource115()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry415(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource116()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry416(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource063()
		{
			return ResourceManager.GetString(StringTable.TextEntry417(), resourceCulture);
		}

		internal static Bitmap BitmapResource117()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry418(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource118()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry419(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource119()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry420(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource120()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry421(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource121()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry422(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource122()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry423(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource123()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry424(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource124()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry425(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource064()
		{
			return ResourceManager.GetString(StringTable.TextEntry426(), resourceCulture);
		}

		internal static string StringResource065()
		{
			return ResourceManager.GetString(StringTable.TextEntry427(), resourceCulture);
		}

		internal static string StringResource066()
		{
			return ResourceManager.GetString(StringTable.TextEntry428(), resourceCulture);
		}

		internal static string StringResource067()
		{
			return ResourceManager.GetString(StringTable.TextEntry429(), resourceCulture);
		}

		internal static Bitmap BitmapResource125()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry430(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static Bitmap BitmapResource126()
		{
			object obj = ResourceManager.GetObject(StringTable.TextEntry431(), resourceCulture);
			return (Bitmap)obj;
		}

		internal static string StringResource068()
		{
			return ResourceManager.GetString(StringTable.TextEntry432(), resourceCulture);
		}
	}
}
