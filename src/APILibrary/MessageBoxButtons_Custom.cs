/*
 * Declares one custom button-set value, VPMTFNO, equal to int 1.
 */
namespace APILibrary
{
    public enum MessageBoxButtons_Custom : int
    {
        VPMTFNO = 1
    }

}
