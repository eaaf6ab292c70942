/*
 * Builds a scrolling page that lists services as collapsible sections under a header. Colors and
 * font family names are read from the application resources by field initializers, so they are set
 * before the constructor body runs. A three-row grid stacks a darkened header image with a title
 * and intro text, then a contact button, then a stack of sections. Each section is a tappable bar
 * paired by index with a hidden details label. A tap toggles the label and the bar color, and on
 * opening scrolls the page so the bar sits at the top.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Plugin.XamJam.Screen;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Plugin.Messaging;

namespace NewProject
{
    /// <summary>
    /// Everything is built in the constructor; the only class-level state is the set of resource
    /// values below, which the constructor and the tap handlers read.
    /// </summary>
    public class ServicesPage : ContentPage
    {
        //variables retrieved from the application resources
        Color backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
        /// <summary>
        /// The resource indexer throws if a key is missing, and each cast throws if the stored
        /// value is of another type, so constructing this page fails unless every key here exists
        /// with the right type and Application.Current is already set.
        /// </summary>
        Color buttonColor = (Color)Application.Current.Resources["buttonColor"];
        Color primaryColor = (Color)Application.Current.Resources["primaryColor"];
        Color secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
        Color textColor = (Color)Application.Current.Resources["textColor"];
        Color titleColor = (Color)Application.Current.Resources["titleColor"];
        /// <summary>
        /// These two strings are font family names, assigned to FontFamily on labels and the button
        /// rather than shown as text.
        /// </summary>
        string normalText = (string)Application.Current.Resources["normalText"];
        string boldText = (string)Application.Current.Resources["boldText"];
        Color barColor = (Color)Application.Current.Resources["barColor"];
        Color barTextColor = (Color)Application.Current.Resources["barTextColor"];
        /// <summary>
        /// Only used as the color of the shadow effect attached to the header image.
        /// </summary>
        Color underImageColor = (Color)Application.Current.Resources["underImageColor"];


        /// <summary>
        /// Builds the whole visual tree once per instance. The tap handlers created in the loop
        /// close over local controls, so each page instance keeps its own section state.
        /// </summary>
        public ServicesPage()
        {
            // Read once at construction; the header image asks for this width so it spans the
            // screen, and it is not re-read if the size later changes.
            var screenWidth = CrossScreen.Current.Size.Width;

            //Page setup
            BackgroundColor = backgroundColor;

            //Header
            Image titleImage = new Image
            {
                Source = "measure.png",
                Opacity = 0.8,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = screenWidth
            };

            // ShadowEffect is attached through the Effects collection with a zero horizontal
            // offset, a vertical offset of 2 and the resource color underImageColor.
            titleImage.Effects.Add(new ShadowEffect
            {
                Radius = 1,
                DistanceX = 0,
                DistanceY = 2,
                Color = underImageColor
            });

            // Shares grid cell (0,0) with the image and the black box. VerticalOptions Start keeps
            // it at the top of that cell, and barTextColor is drawn over the darkened image.
            Label headerTitle = new Label
            {
                Text = "Our Services",
                TextColor = barTextColor,
                FontSize = 30,
                FontFamily = boldText,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start
            };

            // Also placed in cell (0,0). The 25-unit top margin and centered vertical placement
            // keep it below the title instead of overlapping it.
            Label headerText = new Label
            {
                Text = "Check our the services we provide below.\nGive us a call or drop us an email if you would like more information.",
                TextColor = barTextColor,
                FontSize = 15,
                FontFamily = normalText,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 25, 10, 0)
            };

            // Uses primaryColor for its fill and the page background color for its text, the same
            // pairing given to the contact page navigation bar below.
            Button contactButton = new Button
            {
                Text = " Looking to book? Give us a call or email us here. ",
                FontFamily = normalText,
                HeightRequest = 60,
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                Margin = new Thickness(20, 0, 20, 0)
            };
            // Replaces Application.Current.MainPage with a new MenuDetail instead of pushing onto
            // a navigation stack, so this page is not on a back stack beneath the contact page.
            // The NavigationPage bar gets primaryColor as its background and backgroundColor as
            // its text.
            contactButton.Clicked += (s, e) => Application.Current.MainPage = new MenuDetail { Detail = new NavigationPage(new ContactPage()) { BarBackgroundColor = primaryColor, BarTextColor = backgroundColor } };

            // Holds every section bar and details label, added in pairs by the loop below. Its Y
            // within the grid is added to each bar's Y to find the scroll target.
            StackLayout headerStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 5)
            };

            // All three rows are Auto-sized, so each row is as tall as its tallest child. Row 2
            // grows as details labels are shown, which lets the scroll view scroll further.
            Grid topGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };

            // Children sharing a cell are drawn in the order they are added. Adding the black
            // BoxView first puts it under the image, so the image at Opacity 0.8 shows darkened.
            // The title and text, added after the image, are drawn on top of it.
            topGrid.Children.Add(new BoxView { Color = Color.Black }, 0, 0);
            topGrid.Children.Add(titleImage, 0, 0);
            topGrid.Children.Add(headerTitle, 0, 0);
            topGrid.Children.Add(headerText, 0, 0);
            // The button alone occupies row 1, between the overlaid header and the sections.
            topGrid.Children.Add(contactButton, 0, 1);
            // Row 2 holds the section stack. Because the grid is the scroll view's content,
            // headerStack.Y here is also its offset from the top of the scrollable content.
            topGrid.Children.Add(headerStack, 0, 2);

            // Kept in a local so each tap handler can call ScrollToAsync on it. It becomes the
            // page content at the end of the constructor.
            ScrollView pageScroll = new ScrollView
            {
                Content = topGrid
            };



            //Content
            List<Label> headingLabelList = new List<Label>
            {
                new Label
                {
                    // The order of these headings must match detailsLabels, because the loop pairs
                    // them by index. No TextColor is set on the headings, so they use the default
                    // label color on their colored bars. The "\n" in the fourth heading splits it
                    // over two lines inside its 50-unit bar.
                    Text = "Podiatry and Chiropody",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },

                new Label
                {
                    Text = "Back Pain Specialists",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },

                new Label
                {
                    Text = "Biomechanics & Gait Analysis",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(5, 0, 5, 0),
                    FontFamily = boldText
                },
                new Label
                {
                    Text = "Pelvis and Lower Limb Functional Strength \nand Stability Class",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },

                new Label
                {
                    Text = "Physiotherapy",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },

                new Label
                {
                    Text = "Sports Injuries",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },

                new Label
                {
                    Text = "Children’s Foot & Posture Issues",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness (5, 0, 5, 0),
                    FontFamily = boldText
                },
            };

            // Every details label starts with IsVisible false, so all sections open collapsed. The
            // loop runs over this list's Count. An extra heading would be ignored, while an extra
            // details label would make headingLabelList[i] throw ArgumentOutOfRangeException. Only
            // the last label has a 5-unit bottom margin, which spaces the final section from the
            // end of the page.
            var detailsLabels = new List<Label>
            {
                new Label
                {
                    // Adjacent string literals are joined with + into one constant. "\n" starts a
                    // new line and "\n\n" leaves a blank one, and the bullet characters are drawn
                    // as plain text.
                    Text = "Podiatrists (Chiropodists) specialise in assessing, diagnosing and treating abnormalities and diseases of " +
                    "the lower limb. They are trained to alleviate, prevent and correct these disorders and provide " +
                    "professional advice on proper foot care to patients of all ages and walks of life. Podiatrists " +
                    "(Chiropodists) specialise in assessing, diagnosing and treating abnormalities and diseases of the lower " +
                    "limb. They are trained to alleviate, prevent and correct these disorders and provide professional advice " +
                    "on proper foot care to patients of all ages and walks of life." +
                    "\n\nTypical work activities and services provided by Chiropodists include:" +
                    "\n• Treatment of skin and other foot related problems such as corns, callouses, verrucas, in-growing " +
                    "toenails, and fungal infections." +
                    "\n• Long - term management of chronic disorders." +
                    "\n• Therapeutic techniques, such as minor surgery using local anaesthesia" +
                    "\n• Managing of musculoskeletal problems and deformities caused by diseases such as rheumatoid arthritis " +
                    "and advising and treating patients at high risk of foot problems and amputations such as sufferers of " +
                    "diabetes." +
                    "\n• Biomechanical analysis of gait and posture during gait, " +
                    "and then prescribing bespoke function in-shoe insoles called orthotics(Sub - 4 Health manufactures our " +
                    "own)." +
                    "\n• Treating a whole range of children’s problems including growth issues." +
                    "\n• Working closely with other medical practitioners, for example, orthopaedic specialists, GPs and health " +
                    "visitors in providing health care. " +
                    "\n\nMidanor Health podiatrists work very closely with other professions and are often part of a " +
                    "therapeutic team working in combination with the Midanor health physiotherapist, bio mechanist and " +
                    "strength & conditioning coach etc.",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "Lower back pain is a terrible debilitating condition, which can affect you in every aspect of your life. Lower back pain typically comes on in waves from a mild ache to a severe spasm, which can last for day. It can affect you every day making even the simplest activities no fun, distracting you from everyday life. It usually affects you standing for long periods of time or flexing forwards during certain activities." +
                    "\n\nDaniel Hartley, our back pain specialist here in Stoke - on - Trent has developed a new theory called the ‘Pelvic Equilibrium Theory’ to treat the most difficult back pain cases. It involved measuring pelvic behaviour with a new innovative tool he developed called the Digital Pelvic Inclinometer(DPI)." +
                    "\n\nDaniel is obtaining amazing results, taking his technique all over the world and curing back pain in long - term sufferers.",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "We treat all types of Biomechanical related issues with great success, these include;" +
                    "\n• Sports injuries" +
                    "\n• Children’s feet & posture issues" +
                    "\n• Chronic lower back pain" +
                    "\n• Knee pain" +
                    "\n• Foot pain" +
                    "\n• Hip pain" +
                    "\n• Muscle & joint pain",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "Pelvis and Lower Limb Functional Strength and Stability Class with Midanor Physio Sam Porter" +
                    "\n\nIf you suffer from a lower back problem, pelvic girdle pain, sacroiliac issues or any hip, knee or ankle problems then this class with be of benefit to you." +
                    "\n\nThe aim of the class is to focus on normal everyday movements of the whole body and improve your movement quality, strength, endurance and stability." +
                    "\n\nIf you are in acute pain then this needs resolving before you start the class but once settled the class will not only speed up your recovery but it will work on prevention of any further re-occurences." +
                    "\n\nIn doing this you move more correctly in real life and lowering your risk of future injuries." +
                    "\n\nThe class is held at 10.30am every Saturday at the Midanor Health and Wellbeing Centre in the Gym area." +
                    "\n\nIf you would like to attend the class please contact Midanor Health on 01632 960000 or email info@clinic.example to book yourself in.\nClass duration: 1 Hour\nCost: £10.00",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "Physiotherapy is the art and science of physical care and rehabilitation. With our highly trained and experienced staff we aim to provide a friendly, dedicated and professional approach to managing your injury problems." +
                    "\n\nWe are able to provide care and advice from the moment an injury occurs right through to getting you back to your daily work, fitness or sporting routine, through a team approach involving some of the most highly skilled and well-known practitioners in the region." +
                    "\n\nWhen you book in with an injury, if necessary a meeting is arranged involving the musculoskeletal biomechanist(podiatrist), physiotherapist, sports nutritionist and strength and conditioning coach(there are many more types of specialist at Sub - 4 Health).A management plan is put together in our conference facility and treatment begins." +
                    "\n\nOur knowledge and experience mean that we not only treat your injury, we also identify the underlying causes to help ensure it doesn’t happen again." +
                    "\n\nSub - 4 Health treats many international sports people and premiership footballers.We would like to do the same for you.",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "We can help you now with your sports injury!" +
                    "\n\nWe can successfully treat your sports injury here in Stoke-on-Tent, Staffordshire by using the very latest techniques in podiatry, sports medicine and physiotherapy. Why suffer pain, when we can get you back to your favourite activity quicker?" +
                    "\n\nBook in for our thorough two - hour Biomechanical Assessment and Gait Analysis.This will identify the abnormal motion / gait pattern that is causing your injury.Once we have found the reasons why you keep getting injured we will manufacture your orthotics on the same day as the assessment, so that you can start your treatment straight away." +
                    "\n\nTypical sports injuries include:\n• Hallux limitus\n• Excessive pronation\n• Plantar fasciitis\n• Achilles tendinosis\n• Shin splints\n• Peroneal muscle strain\n• Runner’s knee syndrome\n• Iliotibial band friction syndrome\n• Compartment syndrome\n• Hamstring tear\n• Sacroiliac joint dysfunction\n• Hip joint pain\n• Greater trochanteric bursitis\n• Groin strain\n• Adductor strain\n• Lower back pain",
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                },
                new Label
                {
                    Text = "Midanor Health can help with a whole range of issues with your child’s feet and posture."+
                    "\nSimply book a FREE no obligation consultation with Daniel or another of our experts for a chat about what to do next. " +
                    "For here is some advice and information. Children’s feet are very complex structures." +
                    "\n\nToddlers are flat-footed when they first start walking because the muscles and ligaments of their feet are underdeveloped. " +
                    "Shoes for a young child should fit properly and be replaced regularly. Toddlers should go barefoot regularly to encourage balance, " +
                    "posture and coordination. There are 26 bones and 35 joints, held together and supported by scores of ligaments. " +
                    "A baby’s foot is padded with fat and is highly flexible." +
                    "\n\nChildren begin to walk anywhere between eight and 18 months of age.Most toddlers are flat - footed when they first start walking, " +
                    "or tend to turn their feet inwards, because muscle strength and ligament stiffness needs to catch up to other development. The flat-footedness " +
                    "nearly always improves as the feet strengthen, but if not come in for a chat." +
                    "\n\n◉ Children & Shoes" +
                    "\n\nA child learning to walk receives important sensory information from the soles of their feet. Shoes, particularly those with hard and inflexible soles, " +
                    "can make walking more difficult. Your toddler doesn’t need shoes until they have been walking for a couple of months, and then only to protect their feet from sharp objects and trauma." +
                    "\n\nHave your child’s shoes professionally fitted, which should include measuring each foot for length and width. Children’s feet grow very quickly and their shoe size may need updating every few months. Shoes that are too tight can hamper your child’s walking and cause problems, such as ingrown toenails and bunions." +
                    "\n\n◉ Flat Feet in Children" +
                    "\n\nNormally developed feet have an arch, called the medial arch, formed by muscles and ligaments.For the first two years, your child’s feet will seem to have fallen arches.Flat feet are normal in a young child due to weak muscle tone in the foot, a generous padding of fat and loose ankle ligaments that permit the foot to lean inwards." +
                    "\n\nAs your child masters walking, the ligaments and muscles will strengthen and the fat pads in the arch area won’t be so noticeable.By around five years of age, your child should have normal arches in both feet.However, if this is not the case seek advice from your local expert at Midanor." +
                    "\n\n◉ Feet that Turn Inwards" +
                    "\n\nMany toddlers walk ‘pigeon - toed’, with either one or both feet turned inwards(in-toeing). In most cases, this is simply a sign of developing posture and balance, and should resolve by itself(without the need for medical intervention) somewhere between the ages of three and five years." +
                    "\n\nIf the in-toeing is severe, seems to involve the leg and hip as well as the foot, or isn’t improving by the time your child is around one and a half to two years of age, see your podiatrist for an opinion or assessment.Excessive in-toeing may be caused by a variety of underlying difficulties, such as hip joint problems." +
                    "\n\n◉ Feet That Turn Outwards" +
                    "\n\nVery occasionally, toddlers walk with their feet turned outwards(out -toeing).This tends to be more common in children who were born prematurely.In most cases, out-toeing resolves by itself as posture and balance matures, but see your podiatrist if you are concerned." +
                    "\n\n◉ Children’s Foot Problem Symptoms" +
                    "\n\nYou should see your Sub - 4 podiatrist if you are worried about your child’s feet or gait." +
                    "\n\nProblematic symptoms may include:" +
                    "\n• Abnormally shaped toes." +
                    "\n• Abnormal gait or posture." +
                    "\n• Ingrown toenails(that persist or are painful)." +
                    "\n• Bunions or other deformities." +
                    "\n• Stiffness in the foot." +
                    "\n• Going over on the ankle." +
                    "\n• Limping." +
                    "\n• Painful feet and legs during activity or at nighttime." +
                    "\n• Severe in-toeing or out-toeing." +
                    "\n• Flat feet beyond the age of five years." +
                    "\n• A sudden change in the way your child walks." +
                    "\n• If your child isn’t walking at all by two years of age." +
                    "\n• A clumsy child" +
                    "\n\nRemember we will assess your child FREE at a no obligation consultation to advise whether orthotics are appropriate for your child.",
                    Margin = new Thickness(5, 0, 5, 5),
                    TextColor = textColor,
                    FontFamily = normalText,
                    IsVisible = false
                }
            };

            // Builds one section per details label: a horizontal bar with the heading and a
            // dropdown image, a tap recognizer that toggles the label, and the label itself placed
            // directly after the bar.
            for (int i = 0; i < detailsLabels.Count; i++)
            {
                // A C# for loop keeps one shared i for all iterations. Copying the items into
                // locals declared inside the body gives each tap handler its own heading and
                // label. A handler that read detailsLabels[i] at tap time would use the final
                // value of i and go out of range.
                var heading = headingLabelList[i];
                var detLabel = detailsLabels[i];

                // The bar background encodes state: secondaryColor while collapsed and
                // primaryColor while open. The handler switches between the two.
                StackLayout stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    HeightRequest = 50,
                    BackgroundColor = secondaryColor
                };

                // Added first so the heading sits at the left end of the horizontal bar.
                stack.Children.Add(heading);

                // EndAndExpand lets the image take the leftover width and pushes it to the right
                // end. The same image is shown whether the section is open or closed.
                stack.Children.Add(new Image
                {
                    Source = "dropDown.png",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(5, 0, 5, 0)
                });

                // Attached to the whole bar, so a tap on the heading, the arrow or the empty space
                // between them toggles the section.
                TapGestureRecognizer detailsClick = new TapGestureRecognizer();
                // The label's IsVisible is the only open/closed state; the bar color is kept in
                // step with it in both branches, so they can't drift apart.
                detailsClick.Tapped += async (s, e) =>
                {
                    // Sections toggle independently, so opening one leaves any other open section
                    // as it is.
                    if (detLabel.IsVisible)
                    {
                        // Collapsing does not scroll. The page keeps its current offset, and the
                        // content below moves up as the label is removed from the layout.
                        detLabel.IsVisible = false;
                        stack.BackgroundColor = secondaryColor;
                    }
                    else
                    {
                        // The label is placed after its bar in headerStack, so showing it changes
                        // the layout below the bar and leaves the bar's own Y unchanged.
                        detLabel.IsVisible = true;
                        stack.BackgroundColor = primaryColor;
                        //scroll to put the stack at the top of the screen
                        double current = stack.Y + headerStack.Y;
                        // stack.Y is read at tap time, so it reflects the current layout,
                        // including any sections opened above this one; it is measured within
                        // headerStack, whose Y adds the header above it. Passing true animates the
                        // scroll. The handler is async so the scroll can be awaited without
                        // blocking the UI thread.
                        await pageScroll.ScrollToAsync(0, current, true);
                    }
                };
                // Without this registration the bar would not respond to taps and its label would
                // never become visible.
                stack.GestureRecognizers.Add(detailsClick);

                // The bar is added before its label so the details appear directly under their
                // heading. Each pair goes in after the previous one, keeping the on-screen order
                // the same as the list order.
                headerStack.Children.Add(stack);
                // Hidden labels stay in headerStack, and showing one only flips IsVisible, so
                // sections are never rebuilt after construction.
                headerStack.Children.Add(detLabel);
            }

            //set the pages content
            Content = pageScroll;
        }
    }
}
