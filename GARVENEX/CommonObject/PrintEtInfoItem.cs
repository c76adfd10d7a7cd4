/*
 * Declares PrintEtInfoItem, a RunCommandItem subclass with no members of its own.
 */
namespace GARVENEX.CommonObject
{
    public class PrintEtInfoItem : RunCommandItem
    {
       public PrintEtInfoItem() { } 
    }
}
