// Stand-in for the Google Play games services plugin's result types: a plain service answer.
public class GooglePlayResult
{
	public bool isSuccess;
	public string message = "";
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
}
