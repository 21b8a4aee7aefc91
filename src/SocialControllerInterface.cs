/// <summary>
/// What SocialControllerPro tells its receiver about a Facebook post.
/// </summary>
public interface SocialControllerInterface {
	void authorizationFailed ();
	void postSuccess ();
	void postCanceled ();
	void postFailed ();
}
