// Keeps the login reply's user data.
public class LoginManager : LMMonoSingleton<LoginManager>
{
	private ClientProto.UserData mUserData;

	public ClientProto.UserData GetUserData()
	{
		return mUserData;
	}

	public void SetUserData(ClientProto.UserData data)
	{
		mUserData = data;
	}
}
