// Stand-in for SmartFox 2X's User: the signed-in user of a LOGIN event ("user").
namespace Sfs2X.Entities
{
	public class User
	{
		public string Name;
		public User(string name) { Name = name; }
	}
}
