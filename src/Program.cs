namespace DorreNex
{
    static class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
