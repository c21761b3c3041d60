/*
 * Lazily builds one JalneMex.Common.MyConvert on the first Instance read and returns that stored
 * object afterward.
 */
using System.Security.Cryptography;

public class MyConvert
{
    private MyConvert() { }

    private static JalneMex.Common.MyConvert instance = null;
    public static JalneMex.Common.MyConvert Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new JalneMex.Common.MyConvert();
            }
            return instance;
        }
    }



}
