using System;
using System.Collections.Generic;
using Jalvavel.RabbitMQ.Model.Feedback;
using Xunit;

namespace Jalvavel.RabbitMQ.Tests
{
    public class FeedbackConfigTests
    {
        [Fact]
        public void A_workstation_feedback_config_is_stored_as_xml_and_read_back_inactive_with_its_log_types()
        {
            DateTime start = new DateTime(2024, 1, 31, 23, 59, 59);
            FeedbackConfig config = FeedbackConfig.Initialize(new Dictionary<FeedBackLogTypeConfig.LogTypeConfig, LogTypeConfigInit>
            {
                { FeedBackLogTypeConfig.LogTypeConfig.Alarm, new LogTypeConfigInit(true, start) },
                { FeedBackLogTypeConfig.LogTypeConfig.Production, new LogTypeConfigInit(true, start) },
            });

            string xml = FeedbackConfig.Serialize(config);
            FeedbackConfig read = FeedbackConfig.Deserialize(xml);

            Assert.StartsWith("<CncFeedbackConfig", xml);
            Assert.False(read.LogConfig.IsActive);
            Assert.Equal(new[] { FeedBackLogTypeConfig.LogTypeConfig.Alarm, FeedBackLogTypeConfig.LogTypeConfig.Production },
                read.LogConfig.FeedBackLogTypes.ConvertAll(t => t.LogType).ToArray());
            Assert.Equal(start, read.LogConfig.FeedBackLogTypes[1].StartDate);
            Assert.Equal(DateTime.MinValue, read.LogConfig.FeedBackLogTypes[1].LastLog);
        }

        [Fact]
        public void Parameter_names_keep_the_first_of_each_log_type_and_skip_multiple()
        {
            string names = FeedbackConfig.GetParameterNames(new List<FeedBackLogTypeConfig.LogTypeConfig>
            {
                FeedBackLogTypeConfig.LogTypeConfig.Log,
                FeedBackLogTypeConfig.LogTypeConfig.Multiple,
                FeedBackLogTypeConfig.LogTypeConfig.Alarm,
                FeedBackLogTypeConfig.LogTypeConfig.Log,
            });

            Assert.Equal("FBK_REMONTE_LOG,FBK_REMONTE_ALARM", names);
        }
    }
}
