using System;

namespace LanlaZa.ColorSpaces
{
    static class GitVersionInformation
    {
        public static string Major = "2";
        public static string Minor = "5";
        public static string Patch = "0";
        public static string PreReleaseTag = "";
        public static string PreReleaseTagWithDash = "";
        public static string PreReleaseLabel = "";
        public static string PreReleaseNumber = "";
        public static string WeightedPreReleaseNumber = "";
        public static string BuildMetaData = "";
        public static string BuildMetaDataPadded = "";
        public static string FullBuildMetaData = "Branch.master.Sha.8630fc4eb7d557054660f88a4cd3ddb3a5dec858";
        public static string MajorMinorPatch = "2.5.0";
        public static string SemVer = "2.5.0";
        public static string LegacySemVer = "2.5.0";
        public static string LegacySemVerPadded = "2.5.0";
        public static string AssemblySemVer = "2.5.0.0";
        public static string AssemblySemFileVer = "2.5.0.0";
        public static string FullSemVer = "2.5.0";
        public static string InformationalVersion = "2.5.0+Branch.master.Sha.8630fc4eb7d557054660f88a4cd3ddb3a5dec858";
        public static string BranchName = "master";
        public static string Sha = "8630fc4eb7d557054660f88a4cd3ddb3a5dec858";
        public static string ShortSha = "8630fc4";
        public static string NuGetVersionV2 = "2.5.0";
        public static string NuGetVersion = "2.5.0";
        public static string NuGetPreReleaseTagV2 = "";
        public static string NuGetPreReleaseTag = "";
        public static string VersionSourceSha = "8630fc4eb7d557054660f88a4cd3ddb3a5dec858";
        public static string CommitsSinceVersionSource = "2";
        public static string CommitsSinceVersionSourcePadded = "0002";
        public static string CommitDate = "2019-08-22";
    }
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
