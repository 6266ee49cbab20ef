namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Encrypter/decrypter for buffers.
    /// </summary>
    /// <param name="encrypt">If set to <c>true</c> we are encrypting,
    /// otherwise we are decrypting.</param>
    /// <param name="data">Data.</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

}
