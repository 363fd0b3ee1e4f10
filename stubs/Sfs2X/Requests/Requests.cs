// Stand-in for SmartFox 2X's requests: what SmartFox.Send hands to the game-server stand-in.
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
	public interface IRequest { }

	public class LoginRequest : IRequest
	{
		public string UserName, Password, ZoneName;
		public ISFSObject Params;

		public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
		{
			UserName = userName; Password = password; ZoneName = zoneName; Params = parameters;
		}
	}

	public class ExtensionRequest : IRequest
	{
		public string Command;
		public ISFSObject Params;

		public ExtensionRequest(string extCmd, ISFSObject parameters)
		{
			Command = extCmd;
			Params = parameters ?? new SFSObject();
		}
	}
}
