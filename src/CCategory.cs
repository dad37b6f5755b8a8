namespace BackOfficeClass.Configuration
{
    /// <summary>
    /// The back office's category helper; the reward product page only creates it.
    /// </summary>
    public class CCategory
    {
    }
}

namespace BackOfficeClass.Administrator
{
}
