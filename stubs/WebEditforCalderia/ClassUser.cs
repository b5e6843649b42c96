// Stand-in for the maker's licence holder (WebEditforCalderia.ClassUser), which cannot be had.
// It holds no licence key, so Manage.aspx refuses every login with its own message, whatever
// is typed in the key box.
namespace WebEditforCalderia
{
	public class ClassUser
	{
		public string Key
		{
			get { return null; }
		}
	}
}
