// Stand-in for the ad service: shows no ad, only counts the requests.
public class AdManager {

    public static AdManager instance = new AdManager();

    public int requests;

    public void ShowAd(string placement)
    {
        requests++;
    }
}
