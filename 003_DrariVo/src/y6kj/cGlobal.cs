namespace y6kj
{
    /// <summary>The globals under their older name: cGlobal.pqVB is cqVA.pqVB.</summary>
    public class cGlobal
    {
        public class pqVB : cqVA.pqVB
        {
        }
    }
}
