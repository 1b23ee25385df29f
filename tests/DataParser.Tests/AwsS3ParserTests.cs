/*
 * Runs the S3 parser over a CloudTrail-style JSON file and checks each field of the audit events
 * it returns. The file is written to RawData/in of a temporary component folder that holds the
 * shipped AwsS3 Mapping.xml. The folder is deleted when the using block ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParserInterfaces;
using Xunit;

namespace DataParser.Tests
{
    public class AwsS3ParserTests
    {
        [Fact]
        public void S3RecordsBecomeBucketFolderAndFileEvents()
        {
            using (ComponentFolder folder = new ComponentFolder("AwsS3"))
            {
                // There are four records: a file read, a write to a key that ends in a slash, a
                // bucket creation with no key or resources, and a record from another event
                // source.
                string file = folder.RawData("cloudtrail.json", @"{'Records':[
{'userIdentity':{'type':'IAMUser','arn':'arn:aws:iam::123456789012:user/alice'},'eventTime':'2020-01-01T10:00:00Z','eventSource':'s3.amazonaws.com','eventName':'GetObject','awsRegion':'us-east-1','sourceIPAddress':'10.1.1.1',
 'requestParameters':{'bucketName':'bkt','key':'docs/a.txt'},'resources':[{'type':'AWS::S3::Object','ARN':'arn:aws:s3:::bkt/docs/a.txt'},{'type':'AWS::S3::Bucket','ARN':'arn:aws:s3:::bkt'}]},
{'userIdentity':{'type':'Root','arn':'arn:aws:iam::123456789012:root'},'eventTime':'2020-01-01T11:00:00Z','eventSource':'s3.amazonaws.com','eventName':'PutObject','awsRegion':'','sourceIPAddress':'',
 'requestParameters':{'bucketName':'bkt','key':'docs/'},'resources':[{'type':'AWS::S3::Object'}]},
{'userIdentity':{'type':'Root','arn':'arn:aws:iam::123456789012:root'},'eventTime':'2020-01-01T12:00:00Z','eventSource':'s3.amazonaws.com','eventName':'CreateBucket','awsRegion':'eu-west-1','requestParameters':{'bucketName':'bkt2'}},
{'userIdentity':{'type':'Root','arn':'arn:aws:iam::123456789012:root'},'eventTime':'2020-01-01T12:00:00Z','eventSource':'ec2.amazonaws.com','eventName':'RunInstances','awsRegion':'eu-west-1'}]}");
                AwsS3Parser parser = new AwsS3Parser("S3Comp");
                List<AuditEvent> events = parser.ParseEvents(file).ToList();

                Assert.True(parser.FlagForDataInsertion());
                // The record whose eventSource is not S3 gives no event.
                Assert.Equal(3, events.Count);
                AuditEvent get = events[0];
                Assert.Equal(new[] { "AWS S3", "bkt/docs/a.txt", "File", "user/alice", "GetObject", "N/A", "us-east-1", "S3Comp", "10.1.1.1", "Low" },
                             new[] { get.ServerName, get.ObjectName, get.ObjectType, get.Who, get.Operation, get.What, get.Where, get.Component, get.From, get.Severity });
                // eventTime is UTC and comes back in local time.
                Assert.Equal(new DateTime(2020, 1, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime(), get.When);
                // A key ending in a slash gives a Folder, an empty region or source IP becomes
                // N/A, and the root identity's Who is its identity type.
                Assert.Equal(new[] { "bkt/docs/", "Folder", "Root", "N/A", "N/A" }, new[] { events[1].ObjectName, events[1].ObjectType, events[1].Who, events[1].Where, events[1].From });
                // With no key, the object is the bucket itself.
                Assert.Equal(new[] { "bkt2", "Bucket" }, new[] { events[2].ObjectName, events[2].ObjectType });
            }
        }
    }
}
