/*
 * Declares the Program class, which has no members at all.
 */
using Microsoft.Win32;

namespace DorreTra
{
    class Program
    {
    }
}
