/*
 * Exception thrown when no configured exception-handling provider matches the selected name.
 */
using System;

namespace AlveZa.ObjectModel.Configuration
{
    public class AlveZaConfigurationException: Exception
    {
    }
}
