namespace DorreNex.Logic.Enums
{
    class csEnum
    {
        /// <summary>
        /// Result of the repository Create methods; LoadCondition.Create also returns Successful
        /// when it updates an existing row.
        /// </summary>
        internal enum DatabaseRecordCreateResult
        {
            Successful,      //Record saved successful.
            AlreadyExist,
            Failed           //Cannot saved the record due to some other reasons.
        }

        internal enum DatabaseRecordUpdateResult
        {
            Successful,      //Record save successfully.
            AlreadyExist,
            Failed           //Cannot saved the record due to some other reasons.
        }

        /// <summary>
        /// Giriş sınıfları sildiğinde doğrudan silme veya silememe ile ilgili enum'dur
        /// </summary>
        internal enum DatabaseRecordDeleteResult
        {
            Successful,       //Record deleted successful.
            /// <summary>
            /// Not returned by any delete method in these repositories; database constraint
            /// failures surface as Failed with the exception message.
            /// </summary>
            HasConnections,   //Record cannot deleted since it connected to other records.
            Failed            //Cannot deleted the record due to some other reasons.
        }

    }
}
