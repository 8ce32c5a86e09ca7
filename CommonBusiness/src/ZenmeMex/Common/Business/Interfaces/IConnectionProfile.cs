namespace ZenmeMex.Common.Business.Interfaces
{
    public interface IConnectionProfile
    {
        /// <summary>
        /// Both properties are settable, so every holder of a shared profile sees changes made
        /// through them.
        /// </summary>
        string ProfileString { get; set; }
        string ErrorMessage { get; set; }
        /// <summary>Update profile through deep copies from another profile.</summary>
        /// <param name="aProfile">The profile to copy.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="aProfile"/> is null.</exception>
        void Update(IConnectionProfile aProfile);
    }
}
