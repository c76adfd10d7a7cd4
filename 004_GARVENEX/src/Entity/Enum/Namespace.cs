namespace GARVENEX.Entity.Enum
{
}
