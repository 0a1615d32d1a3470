using System.Drawing;

namespace tippcalc
{
    /// <summary>
    /// A listed match that megjocheck looks up: its grid row, api type and team names.
    /// </summary>
    public class megjok
    {
        public int sorszam;
        public string apitip;
        public string team1;
        public string team2;
    }

    /// <summary>
    /// A league of bajnoksagok with its flag, as the league list and ColorSelector show it.
    /// </summary>
    public class bajnoksaglist
    {
        public string betfair;
        public string pinnacle;
        public string megnevezes;
        public Image kep;
    }

    /// <summary>
    /// A futbol24 link of a league; one copy per results page goes into linklist.
    /// </summary>
    public struct linkek
    {
        public int blinkekid;
        public int fontos;
        public string link;
        public int maxev;
        public int aktev;
        public string nev;
    }

    /// <summary>
    /// A league's page on the odds site, with the newest season already stored.
    /// </summary>
    public class folinkclass
    {
        public string link;
        public int blinkekid;
        public int fontos;
        public int minev;
        public string bajnoksagnev;
    }

    /// <summary>
    /// A season of a league on the odds site, for Alma's walk: link is its results page to load
    /// next, "" once every page is walked.
    /// </summary>
    public class alaplinkclass
    {
        public string link;
        public int ev;
    }

    /// <summary>
    /// A match page that Alma's walk has still to store, its link as eredmenyek2 keeps it.
    /// </summary>
    public class meccslinkclass
    {
        public string link;
    }
}
