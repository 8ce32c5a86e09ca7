namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    /// Converts a SetState to a search state describe string.
    /// </summary>
    public class StateStringConverter : IValueConverter
    {
        /// <summary>
        ///     View FErrorMessageEnd.
        /// </summary>
        private string FErrorMessageEnd;

        /// <summary>
        ///  bind to ErrorMessageEnd.
        /// </summary>
        public string ErrorMessageEnd
        {
            get
            {
                return FErrorMessageEnd;
            }

            set
            {
                FErrorMessageEnd = value;
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws on ToString; a name that does not parse becomes the default
            // value of SetState, which the switch then handles.
            SetState state = SetState.None;
            Enum.TryParse(value.ToString(), out state);

            switch (state)
            {
                case SetState.None:
                    return string.Empty;
                // Both ready states show the same text.
                case SetState.Collectioninitialized:   // fall through 
                case SetState.CollectionInitializationComplete:
                    return rcFindSQL.strReadyCollected;
                case SetState.Collecting:
                    return rcFindSQL.strCollectingSQL;
                case SetState.Completed:
                    return rcFindSQL.strCollectedSQLCompleted;
                case SetState.Failed:
                    // The extra error detail is appended directly with no separator, and only when
                    // it has visible characters.
                    if (!string.IsNullOrWhiteSpace(FErrorMessageEnd))
                    {
                        return rcFindSQL.strCollectederror + FErrorMessageEnd;
                    }
                    else
                    {
                        return rcFindSQL.strCollectederror;
                    }

                case SetState.CollectionAborting:
                    return rcFindSQL.strCollectedAborting;
                case SetState.Cancelled:
                    return rcFindSQL.strCollectedAborted;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
