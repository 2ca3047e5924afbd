/// <summary>
/// Which partner company's version of a feature the channel ships, asked of the platform by
/// function code. CorType.NULL means the feature is switched off.
/// </summary>
public class CorSpecification
{
	public enum CorType
	{
		NULL = 0,
		LIHUAN = 1,
		RENNETIX = 2,
		SOQI = 3,
	}
	
	public enum FunctionCodeType
	{
		ABOUT = 1,
		CONNECTUS = 2,
		EXPERIENCE = 3,
		SLOGO = 4,
	}
	
	private static CorSpecification inst = new CorSpecification();
	
	public static CorSpecification Instance
	{
		get{return inst;}
	}
	
	/// <summary>
	/// The platform answers the code's company number; an unknown number counts as NULL.
	/// </summary>
	public CorType GetCorObjectState(FunctionCodeType functionCode){
		int corNo = PlatformInterface.getInstance().getFunctionCode((int)functionCode, null);
		if(!System.Enum.IsDefined(typeof(CorType), corNo)){
			return CorType.NULL;
		}
		return (CorType)corNo;
	}
}
