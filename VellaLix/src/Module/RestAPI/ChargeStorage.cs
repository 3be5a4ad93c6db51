/*
 * Declares no members; onRestChargeStorageResult carries it as its payload.
 */
namespace VellaLix.Module.RestAPI
{
    public class ChargeStorage
    {
    }
}
