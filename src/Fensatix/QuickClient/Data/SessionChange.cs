/*
 * Pairs an exchange code with its active session number, both plain integers.
 */
namespace Fensatix.QuickClient.Data;

public class SessionChange
{
    public int ExchangeCode { get; set; }

    public int ActiveSession { get; set; }
}
