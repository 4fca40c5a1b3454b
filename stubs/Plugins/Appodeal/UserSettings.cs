/*
 * Stands in for the Appodeal SDK's UserSettings: the user's age, gender and id are stored (chained
 * setters) and have no effect.
 */
namespace AppodealAds.Unity.Api
{
	public class UserSettings
	{
		public enum Gender { OTHER };

		int age;
		Gender gender;
		string userId;

		public UserSettings setAge(int age) { this.age = age; return this; }
		public UserSettings setGender(Gender gender) { this.gender = gender; return this; }
		public UserSettings setUserId(string userId) { this.userId = userId; return this; }
	}
}
