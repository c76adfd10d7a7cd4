/*
 * Numbers the kinds of Eterm command events from 1 to 6.
 */
namespace GARVENEX.GARVENEXEtermControls
{
    public enum EventClass
    {
        UpCommand = 1,
        DownCommand = 2,
        ExcuteCommand = 3,
        PBCommand = 4,
        PNCommand = 5,
        BatchCommand = 6,
    }
}
