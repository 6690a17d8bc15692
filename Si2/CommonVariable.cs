/*
 * Holds one integer identifier behind a read-write property, starting at zero until set.
 */
namespace Si2
{
    public class CommonVariable
    {
        private int id = 0;
        public int CommonId
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

    }
}
