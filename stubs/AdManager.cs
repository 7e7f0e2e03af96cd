// Stand-in for the ad service: shows no ad, counts the requests.
public class AdManager {

    public static AdManager instance = new();

    public int requests;

    public void ShowAd(string placement)
    {
        requests++;
    }
}
