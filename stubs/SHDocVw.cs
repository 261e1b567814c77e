// A plain stand-in for the SHDocVw type library of the ActiveX web browser, which Mono has not:
// only the constants that the forms use.
namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6,
		OLECMDID_UPDATECOMMANDS = 17,
		OLECMDID_ZOOM = 19,
		OLECMDID_REFRESH = 22
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DONTPROMPTUSER = 2
	}

	public enum OLECMDF
	{
		OLECMDF_SUPPORTED = 1,
		OLECMDF_ENABLED = 2
	}

	public enum CommandStateChangeConstants
	{
		CSC_UPDATECOMMANDS = -1,
		CSC_NAVIGATEFORWARD = 1,
		CSC_NAVIGATEBACK = 2
	}
}
