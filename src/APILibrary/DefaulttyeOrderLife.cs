/*
 * Order-life values DAY 1 through GTC 4, each tagged with its display label.
 */
using System.ComponentModel;

namespace APILibrary
{
    public enum DefaulttyeOrderLife 
    {
        [Description("DAY")] DAY = 1,
        [Description("IOC")] IOC,
        [Description("GTD")] GTD,
        [Description("GTC")]GTC =4
    }
}
