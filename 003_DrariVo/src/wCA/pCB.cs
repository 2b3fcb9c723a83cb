namespace wCA
{
    public class pCB
    {
    }
}
