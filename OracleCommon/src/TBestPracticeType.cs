namespace ZenmeMex.Oracle.Common
{
    /// <summary>Kind of a best-practice advice (written from TBestPractice, its one user).</summary>
    public enum TBestPracticeType { NotAssigned, Text, DDL, Group, SQLRewrite }

    /// <summary>DDL kind of a best-practice advice (written from TBestPractice).</summary>
    public enum TBestPracticeSubType { NotAssigned, CreateIndex, AlterTable, AlterSession }
}
